/*
 * Holds references to a custom pack reward row's text and icon, assigned in the Unity inspector,
 * plus an id and amount that other code reads and writes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ActivityLogWidgetCustomPackRewardEntry : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _text;
    [SerializeField]
    private Image _icon;

    /// <summary>
    /// Plain stored values with no checks; nothing here links them to what the text or icon
    /// displays.
    /// </summary>
    private string _id;
    private int _amount;

    public TextMeshProUGUI Text {
        get { return _text; }
    }

    public Image Icon
    {
        get { return _icon; }
    }

    public string Id {
        get { return _id; }
        set { _id = value; }
    }

    public int Amount {
        get { return _amount;}
        set { _amount = value; }
    } 
}
