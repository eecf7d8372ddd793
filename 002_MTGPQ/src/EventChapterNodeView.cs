// Plain stand-in of a view: a chapter of an event (its background, the levels of its encounters, its points and refill timer); no prefab or art here, it holds its widgets and the points it shows.
using System.Collections.Generic;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

public class EventChapterNodeView : MonoBehaviour
{
	[SerializeField]
	private RawImage _background;

	[SerializeField]
	private GameObject _timerParent;

	[SerializeField]
	private Text _timer;

	[SerializeField]
	private List<Text> _encounterLabels = new List<Text>();

	public Chapter Chapter { get; set; }

	// The chapter's fights left out of its points, as last refreshed
	public int PointsLeft { get; private set; }

	public RawImage Background { get { return _background; } }

	public GameObject TimerParent { get { return _timerParent; } }

	public Text Timer { get { return _timer; } }

	public List<Text> EncounterLabels { get { return _encounterLabels; } }

	public void RefreshPoints(GameEvent gameEvent)
	{
		PointsLeft = Chapter.HasPoints ? Chapter.FightLeft : 0;
	}
}
