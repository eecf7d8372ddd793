/*
 * Holds the serialized UI references for an activity-log card about a joinable event and exposes
 * them read-only, so other code can fill in the background, title, timer, description, solo and
 * guild ranks and player count. Each OnCallToAction method only invokes its matching public
 * UnityEvent, so a button wired to one of them reaches whatever listeners were added. GameEvent is
 * a settable slot with no behaviour in this class.
 */
using UnityEngine;
using TMPro;
using Lorrorio.Tween;
using UnityEngine.UI;
using MTGPQ.Model;
using UnityEngine.Events;
using MTGPQ.Utilities;

namespace MTGPQ.View
{
	public class ActivityLogWidgetToJoinEvent : ActivityLogWidgetViewBase
	{
		
		[SerializeField]
		private RawImage _background;
		
		[SerializeField]
		private TextMeshProUGUI _title;
		
		[SerializeField]
		private TextMeshProUGUI _timer;
		
		[SerializeField]
		private TextMeshProUGUI _shortDescription;
		
		[SerializeField]
		private Button _rulesButton;
		
		[SerializeField]
		private GameObject _soloProgression;
		
		[SerializeField]
		private TextMeshProUGUI _soloRank;
		
		[SerializeField]
		private GameObject _guildProgression;
		
		[SerializeField]
		private TextMeshProUGUI _guildRank;
		
		[SerializeField]
		private TextMeshProUGUI _totalPlayer;

		[SerializeField]
		private GameObject _newContent;

		[SerializeField]
		private GameObject _legacyContent;
		
		/// <summary>
		/// Unlike the other fields this one is protected, so derived views can reach the icon set
		/// directly.
		/// </summary>
		[SerializeField]
		protected GameObject[] m_vGroupIcon;
		
		[SerializeField]
		private GameObject m_pBonusRewardContent;
		
		/// <summary>
		/// Created at construction so listeners can be added before any call; invoking with no
		/// listeners does nothing.
		/// </summary>
		public UnityEvent OnCallToAction1Event = new UnityEvent();
		public UnityEvent OnCallToAction2Event = new UnityEvent();
		public UnityEvent OnCallToAction3Event = new UnityEvent();

		public GameEvent GameEvent{ get; set; }

		public GameObject SoloProgression{ get { return _soloProgression; } }
		public TextMeshProUGUI TotalPlayer{ get { return _totalPlayer; } }
		public TextMeshProUGUI SoloRank{ get { return _soloRank; } }
		public GameObject GuildProgression{ get { return _guildProgression; } }
		public TextMeshProUGUI GuildRank{ get { return _guildRank; } }
		public RawImage Background{ get { return _background; } }
		public TextMeshProUGUI Title{ get { return _title; } }
		public TextMeshProUGUI ShortDescription{ get { return _shortDescription; } }
		public TextMeshProUGUI Timer{ get { return _timer; } }
		public Button RulesButton{ get { return _rulesButton; } }
		public GameObject NewContent{ get { return _newContent; } }
		public GameObject LegacyContent{ get { return _legacyContent; } }
		
		public void OnCallToAction3()
		{
			OnCallToAction3Event.Invoke();
		}
		
		public void OnCallToAction1()
		{
			OnCallToAction1Event.Invoke();
		}
		
		public void OnCallToAction2()
		{
			OnCallToAction2Event.Invoke();
		}
		
		/// <summary>
		/// Shows only the icon whose position equals iIndex and hides the rest, so an index outside
		/// 0 to Length-1, such as -1, hides every icon.
		/// </summary>
		public void SetVisibleGroupIcon(int iIndex)
		{
			for(int i=0; i<m_vGroupIcon.Length; i++)
			{
				GameObject pIcon = m_vGroupIcon[i];
				
				// Empty slots in the array are skipped rather than treated as errors.
				if(pIcon != null)
				{
					pIcon.SetActive(i==iIndex);
				}
			}
		}
		
		public GameObject BonusRewardContent
		{
			get
			{
				return m_pBonusRewardContent;
			}
		}
	}
}
