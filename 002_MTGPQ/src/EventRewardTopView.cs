/*
 * Holds Inspector-assigned references for a reward header: score, rank and timer labels, a
 * not-joined object, and guild and player icons. It only exposes them; filling the labels and
 * showing or hiding the objects is up to the callers.
 */
using TMPro;
using UnityEngine;

public class EventRewardTopView : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI				_score;
	[SerializeField] private TextMeshProUGUI				_rank;
	[SerializeField] private GameObject						_notJoinedEvent;
	[SerializeField] private TextMeshProUGUI				_timer;
	[SerializeField] private GameObject						_guildIcon;
	[SerializeField] private GameObject						_playerIcon;

	public TextMeshProUGUI									Timer				{ get { return _timer; } }

	public TextMeshProUGUI									Score				{ get { return _score; } }
	public TextMeshProUGUI									Rank				{ get { return _rank; } }
	public GameObject										NotJoinedEvent		{ get { return _notJoinedEvent; } }
	public GameObject										GuildIcon			{ get { return _guildIcon; } }
	public GameObject										PlayerIcon			{ get { return _playerIcon; } }
}
