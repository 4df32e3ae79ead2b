/*
 * A single tooltip panel reached through static methods. Start stores the instance and hides it.
 * The Show overloads move the panel to a position and fill the title, and optionally the
 * description; Hide blanks and deactivates them. If several exist, the last one to run Start is
 * the one used.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SimpleTooltip : MonoBehaviour
{
    public GameObject content;
    public Text title;
    public Text description;

    static SimpleTooltip _instance;

    public virtual void Start()
    {
        _instance = this;
        Hide();
    }

    /// <summary>
    /// Show needs _instance already set by Start or GetInstance, along with its title, description
    /// and content.
    /// </summary>
    public static void Show(string t, Vector3 pos)
    {

        _instance.transform.position = pos; _instance.title.gameObject.SetActive(true);

        _instance.title.text = t;


        _instance.description.gameObject.SetActive(false);

        _instance.description.text = string.Empty;

        _instance.content.SetActive(true);
    }

    public static void Show(string t, string d, Vector3 pos)
    {
        _instance.transform.position = pos;
        _instance.title.gameObject.SetActive(true);

        _instance.title.text = t;

        // With an empty d, the description keeps whatever state it had, which after Hide is
        // inactive and blank. <BRK> markers in d become line breaks.
        if (d != string.Empty)
        {
            _instance.description.gameObject.SetActive(true);
            _instance.description.text = d.Replace("\n", "\n");
            _instance.description.text = d.Replace("<BRK>", "\n");
        }

        _instance.content.SetActive(true);
    }

    public static void Hide()
    {
        if (_instance)
        {
            if (_instance.title)
            {
                _instance.title.gameObject.SetActive(false);
                _instance.title.text = string.Empty;
            }
            if (_instance.description)
            {
                _instance.description.gameObject.SetActive(false);
                _instance.description.text = string.Empty;
            }

            if (_instance.content)
                _instance.content.SetActive(false);


        }
    }

    public virtual void Button_Hide()
    {
        Hide();
    }

    /// <summary>
    /// Finds a SimpleTooltip in the scene on first use if none has run Start yet.
    /// </summary>
    public static SimpleTooltip GetInstance()
    {
        if (_instance == null)
            _instance = FindObjectOfType(typeof(SimpleTooltip)) as SimpleTooltip;
        return _instance;
    }
}
