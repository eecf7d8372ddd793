/*
 * Shows one card set in the salvage info lists, taking its icon sprite and logo texture from
 * IconFactory by the set's series.
 */
using MTGPQ.Model;

using UnityEngine;
using UnityEngine.UI;

public class SalvageSetView : MonoBehaviour
{
    [SerializeField]
    private Image _setIcon;

    [SerializeField]
    private RawImage _setLogo;

    public void Setup(CardSet set)
    {
        _setIcon.sprite = IconFactory.Instance.GetSpriteForSerie(set.Series);
        _setLogo.texture = IconFactory.Instance.GetLogoForSerie(set.Series);
    }
}
