/*
 * Fills the popup shown when a team event is over. SetEventResult picks the highest-scoring team
 * from the leaderboard and finds its display data among the event's team keys. From that it sets
 * the status, team name, art, border color, background and claim button, depending on whether the
 * player's team won, lost or is absent. Art loads are requests whose handles are kept so that a
 * later call or OnDisable can drop them. OnDisable also clears the click listeners that
 * SetEventResult adds on each call.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Lorrorio.Tween;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using Lorrorio.Localization;
using MTGPQ.Service;

public class EventDuelDecksResultPopup : MonoBehaviour
{

	[SerializeField] private TextMeshProUGUI m_pTitle;
	[SerializeField] private RawImage m_pEventBackgroundRawImage;

	[SerializeField] private TextMeshProUGUI m_pEventStatusText;
	[SerializeField] private TextMeshProUGUI m_pTeamNameText;

	[SerializeField] private Image m_pPlaneswalkerBorderImage;
	[SerializeField] private RawImage m_pPlaneswalkerRawImage;

	[SerializeField] private Button m_pClaimButton;
	[SerializeField] private TextMeshProUGUI m_pClaimButtonText;

	[SerializeField] private TextMeshProUGUI m_pNoTeamText;
	[SerializeField] private GameObject m_pPlaneswalkerIcon;
	
	private MTGPQ.ArtManager.Texture2DRequest m_pPlaneswalkerRawImageRequest;
	private MTGPQ.ArtManager.Texture2DRequest m_pBackgroundRawImageRequest;

	//---------------------------------------------------------------------------------------------

	public void SetEventResult(GameEvent pGameEvent, IGameEventDatabase pGameEventDB, 
		List<LeaderboardTeamItem> lTeamResults, UnityEngine.Events.UnityAction pInvokeOnPressClaimButton)
	{
		CancelImageRequests();

		int nWinningTeam = GetWinningTeam(lTeamResults);
		int nPlayerTeam = pGameEvent.GetTeam();

		// A team number of zero or less means the player joined no team.
		bool bPlayerHasTeam = nPlayerTeam > 0;

		if(m_pTitle != null)
		{
			m_pTitle.text = string.Format(Localization.GetString("Event_IsOver_Title"), Localization.GetString(pGameEvent.Name));
		}

		// GetWinningTeam returns zero for a null or empty leaderboard. In that case only the title
		// changes, and no claim listener is added.
		if(nWinningTeam > 0)
		{
			bool bPlayerWon = nWinningTeam == nPlayerTeam;

			GameEventData data = pGameEvent.Data;
			TeamDisplayData DisplayData = null;

			// Takes the first team key whose display data has the winning number and skips null
			// lookups. If none matches, the status, name, art and border keep their previous
			// values.
			foreach(string sTeamKey in data.Teams)
			{
				TeamDisplayData eventTeam = pGameEventDB.GetGameEventTeam(sTeamKey);
				if(eventTeam != null && eventTeam.TeamNumber == nWinningTeam)
				{
					DisplayData = eventTeam;
					break;
				}
			}

			if(DisplayData != null)
			{
				// Set Status
				if(m_pEventStatusText != null)
				{
					// Example: with winner 2, player team 2 gets the won text, player team 1 gets
					// the lost text, and player team 0 gets the no-team text.
					if(bPlayerWon)
					{
						m_pEventStatusText.text = Localization.GetString("DUEL_DECKS_PLAYER_WON");
					}
					else if(bPlayerHasTeam)
					{
						m_pEventStatusText.text = Localization.GetString("DUEL_DECKS_PLAYER_LOST");
					}
					else 
					{
						m_pEventStatusText.text = Localization.GetString("DUEL_DECKS_PLAYER_WITHOUT_TEAM");
					}
				}

				// Set Team Name
				if(m_pTeamNameText != null)
				{
					m_pTeamNameText.text = Localization.GetString(DisplayData.NameLocalizationKey);
				}

				// Set Team Icon
				if(m_pPlaneswalkerRawImage != null)
				{
					m_pPlaneswalkerRawImageRequest = MTGPQ.ArtManager.RequestRawImageSprite(DisplayData.ResultArtId, m_pPlaneswalkerRawImage, DisplayData.ResultBundleName);
				}

				// Set Team Border
				if(m_pPlaneswalkerBorderImage != null)
				{
					Color col = DisplayData.TeamColor.ToColor();
					m_pPlaneswalkerBorderImage.color = col;
				}
			}

			// Set EventBkg
			if(m_pEventBackgroundRawImage != null)
			{
				// The bundle path is the background sub-path constant followed by the small
				// background name.
				m_pBackgroundRawImageRequest = MTGPQ.ArtManager.RequestRawImageSprite(pGameEvent.BackgroundSmall, m_pEventBackgroundRawImage, MTGPQ.Constants.kBackgroundSubPath + pGameEvent.BackgroundSmall);
			}

			// Set Claim Button
			if(m_pClaimButton != null && m_pClaimButton.onClick != null)
			{
				// Listeners pile up until OnDisable, so two calls while enabled make one click
				// invoke the callback twice.
				m_pClaimButton.onClick.AddListener(pInvokeOnPressClaimButton);
			}

			if(m_pClaimButtonText != null)
			{
				if(bPlayerHasTeam)
				{
					m_pClaimButtonText.text = Localization.GetString("Event_Button_ClaimReward");	
				}
				else
				{
					m_pClaimButtonText.text = Localization.GetString("General_Continue");
				}
			}

			// Show/Hide Win and Continue group
			if(m_pPlaneswalkerIcon != null && m_pNoTeamText != null)
			{
				m_pPlaneswalkerIcon.gameObject.SetActive(bPlayerHasTeam);
				m_pNoTeamText.gameObject.SetActive(!bPlayerHasTeam);
			}
		}
	}

	//---------------------------------------------------------------------------------------------

	private int GetWinningTeam(List<LeaderboardTeamItem> lTeamResults)
	{
		// Starting at int.MinValue means any real score replaces it, and the strict comparison
		// keeps the earlier team on ties. For example, scores 50, 80 and 80 for teams 1, 2 and 3
		// pick team 2.
		int nTeamWinner = 0;
		double nBestScore = int.MinValue;

		if(lTeamResults != null)
		{
			for (int i = 0; i < lTeamResults.Count; i++) 
			{
				if(lTeamResults[i].Score > nBestScore)
				{
					nBestScore = lTeamResults[i].Score;
					nTeamWinner = lTeamResults[i].Team;
				}
			}
		}

		return nTeamWinner;
	}

	//---------------------------------------------------------------------------------------------

	protected virtual void OnDisable()
	{
		// RemoveAllListeners drops only listeners added in code, such as the claim callback, not
		// ones set up in the inspector.
		if(m_pClaimButton != null && m_pClaimButton.onClick != null)
		{
			m_pClaimButton.onClick.RemoveAllListeners();
		}

		CancelImageRequests();
	}

	//---------------------------------------------------------------------------------------------

	private void CancelImageRequests()
	{
		// The background request is cancelled, while the planeswalker handle is only dropped
		// without a Cancel call.
		if(m_pBackgroundRawImageRequest != null)
		{
			m_pBackgroundRawImageRequest.Cancel();
			m_pBackgroundRawImageRequest = null;
		}

		if(m_pPlaneswalkerRawImageRequest != null)
		{
			m_pPlaneswalkerRawImageRequest = null;
		}
	}
}
