/*
 * Hands out, through read-only properties, the score and rank texts, three buttons and two tween
 * groups of a compact player info panel. The references are set in the Unity Inspector and the
 * class has no logic, so callers wire the buttons, write the texts and play the tweens.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrorio.Tween;

public class EventPlayerInfoSmallView : MonoBehaviour
{
	[SerializeField] private Text				_score;
	[SerializeField] private Text				_rank;
	[SerializeField] private Button				_scoreButton;
	[SerializeField] private Button				_rankButton;
	[SerializeField] private Button				_backButton;
	/// <summary>
	/// Two separate tween groups for the up and down moves; callers choose which one to play.
	/// </summary>
	[SerializeField] private TweenGroup			_moveUp;
	[SerializeField] private TweenGroup			_moveDown;

	public TweenGroup							MoveUp		{ get { return _moveUp; }		}
	public TweenGroup							MoveDown	{ get { return _moveDown; }		}									
	public Button								RankButton	{ get { return _rankButton; }	}
	public Button								ScoreButton	{ get { return _scoreButton; }	}
	public Button								BackButton	{ get { return _backButton; }	}
	public Text									Score		{ get { return _score; }		}
	public Text									Rank		{ get { return _rank; }			}
}
