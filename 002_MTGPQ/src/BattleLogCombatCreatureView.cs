// Plain stand-in of a creature's line in the battle log's combat entry: its prefab is not written; it holds the texts the entry sets.
using TMPro;
using UnityEngine;

public class BattleLogCombatCreatureView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _damage;
    [SerializeField] private TextMeshProUGUI _name;
    [SerializeField] private TextMeshProUGUI _power;
    [SerializeField] private TextMeshProUGUI _toughness;

    public TextMeshProUGUI Damage => _damage;

    public TextMeshProUGUI Name => _name;

    public TextMeshProUGUI Power => _power;

    public TextMeshProUGUI Toughness => _toughness;
}
