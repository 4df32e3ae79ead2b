/*
 * Shows the shared SimpleTooltip with this object's title and tip at obj's position plus offset.
 * It hides the tooltip on Hide or when this component is disabled.
 */
using UnityEngine;

[System.Serializable]
public class ShowSimpleTooltip : MonoBehaviour
{
    public string title = string.Empty;
    public string tip = string.Empty;
    public Vector3 offset = new Vector3(0, 0, 0);
    public GameObject obj;
    public bool zeroOutZ;
    public SimpleTooltip useThisTooltip;

    public virtual void Show()
    {
        // Without obj, the tooltip is placed at offset alone, measured from the origin.
        var showthis = new Vector3(0, 0, 0);
        if(obj)
        {
            showthis = obj.transform.position;
            if (zeroOutZ)
                showthis.z = 0;
        }

        if(useThisTooltip)
        {
            // An empty title shows nothing. A title with no tip uses the title-only overload,
            // which hides the description.
            if (title != string.Empty && tip != string.Empty)
                SimpleTooltip.Show(title, tip, showthis + offset);
            else if (title != string.Empty && tip == string.Empty)
                SimpleTooltip.Show(title, showthis + offset);
        }
        else
        {
            if (title != string.Empty && tip != string.Empty)
                SimpleTooltip.Show(title, tip, showthis + offset);
            else if (title != string.Empty && tip == string.Empty)
                SimpleTooltip.Show(title, showthis + offset);
        }
    }

    // Hide the tooltip
    public virtual void Hide()
    {
        if (useThisTooltip)
            SimpleTooltip.Hide();
        else
            SimpleTooltip.Hide();
    }

    public virtual void OnDisable()
    {
        Hide();
    }
}
