/*
 * Lights the first rank pips in the unlocked color and the rest in the locked color, showing the
 * numeric rank only when it is above zero.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UGUIPlaneswalkerAbilityRankView : MonoBehaviour
{
    [SerializeField] private List<Image> _abilityRank;
    [SerializeField] private GameObject _levelTextGroup;
    [SerializeField] private TextMeshProUGUI _abilityRankText;
    [SerializeField] private Color _unlockedColor;
    [SerializeField] private Color _lockedColor;

    public void SetRank(int rank)
    {
        _levelTextGroup.SetActive(rank > 0);
        _abilityRankText.text = rank.ToString();
        for (int i = 0; i < _abilityRank.Count; i++)
        {
            // For rank 3 with five images, images 0 to 2 are unlocked and 3 and 4 are locked; a
            // rank above the image count lights them all.
            if (i < rank)
            {
                _abilityRank[i].color = _unlockedColor;
            }
            else
            {
                _abilityRank[i].color = _lockedColor;
            }
        }
    }
}
