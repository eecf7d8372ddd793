/*
 * Shows or hides its own GameObject and writes a points amount as a plus-prefixed label.
 */
using TMPro;
using UnityEngine;

public class ManaIconAndPointsView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _text;

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetPoints(int pts)
    {
        // A negative value is not special-cased: -3 shows as "+-3".
        _text.text = "+" + pts;
    }
}
