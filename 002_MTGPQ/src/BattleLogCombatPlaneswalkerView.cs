/*
 * Exposes three serialized TextMeshPro labels (damage, name and health) as read-only properties so
 * other code can fill their text and colors.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleLogCombatPlaneswalkerView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _damage;
    [SerializeField] private TextMeshProUGUI _name;
    [SerializeField] private TextMeshProUGUI _health;

    public TextMeshProUGUI Health => _health;

    public TextMeshProUGUI Damage => _damage;

    public TextMeshProUGUI Name => _name;
}
