/*
 * Scatters a random number of scorch-mark copies at this object's position under the BattleBox
 * object. Each copy is slightly raised, widened and optionally turned. SM_Activate runs from Start
 * when ActivateOnStart is set, or it can be called directly.
 */
using UnityEngine;

[System.Serializable]
public class ScorchController : MonoBehaviour
{
    public GameObject scorch;
    public int scorch_min = 1;
    public int scorch_max = 5;
    public bool ActivateOnStart;
    public bool RandomYRotation;
    public float sizeModMin;
    public float sizeModMax;

    // Use this for initialization
    public virtual void Start()
    {
        if (ActivateOnStart)
        {
            SM_Activate();
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

    public virtual void SM_Activate()
    {
        // The int Random.Range excludes its upper bound, so the +1 makes scorch_max reachable: min
        // 1 and max 5 give 1 to 5 marks.
        int scorchCount = Random.Range(scorch_min, (scorch_max + 1));
        int p = 0;
        GameObject mark = null;
        for (; p < scorchCount;p++)
        {
            mark = Instantiate(scorch, gameObject.transform.position, Quaternion.identity);
            // The mark has no parent yet, so its local position is its world position and this
            // lifts it 0.01 upward.
            mark.transform.localPosition = new Vector3(mark.transform.localPosition.x, mark.transform.localPosition.y + 0.01f, mark.transform.localPosition.z);
            mark.transform.parent = GameObject.Find("BattleBox").transform;
            mark.transform.localScale = new Vector3(mark.transform.localScale.x + Random.Range(sizeModMin, sizeModMax), mark.transform.localScale.y, mark.transform.localScale.z + Random.Range(sizeModMin, sizeModMax));
            // The int overload of Random.Range gives whole degrees from 0 to 359.
            if (RandomYRotation)
                mark.transform.localEulerAngles = new Vector3(mark.transform.localEulerAngles.x, Random.Range(0, 360), mark.transform.localEulerAngles.z);

        }
    }
}
