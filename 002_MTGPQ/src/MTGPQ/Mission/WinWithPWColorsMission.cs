/*
 * Measures the encounter's planeswalker color count against the condition's comparison. Progress
 * is the length of PlaneswalkerColors, completion is the Check result on that length, and the
 * maximum is the comparison's Value. For example, an encounter with 2 colors and a Value of 3
 * reports progress 2 of 3. No per-turn MissionProgress is used, so a missing encounter or color
 * list gives progress 0 and not complete.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.WinWithPWColors)]
	public class WinWithPWColorsMission : IMissionBase
	{
		#region IMissionBase interface

		public bool IsComplete(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			bool bComplete = false;
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null && pEncounter != null && pEncounter.PlaneswalkerColors != null)
			{
				bComplete = pObjectiveCondition.Value.Check(pEncounter.PlaneswalkerColors.Length);
			}
			return bComplete;
		}

		public int GetProgress(MissionProgress pMissionProgress, MTGPQ.Service.GameStats pGameStats, BattleLogTurn pBattleLogTurn, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iProgress = 0;
			if(pEncounter != null && pEncounter.PlaneswalkerColors != null)
			{
				iProgress = pEncounter.PlaneswalkerColors.Length;
			}
			return iProgress;
		}

		public int GetMaxProgress(MTGPQ.Service.GameStats pGameStats, PlayerController pPlayerController, Encounter pEncounter, ObjectiveCondition pObjectiveCondition)
		{
			int iMaxProgress = 0;
			if(pObjectiveCondition != null && pObjectiveCondition.Value != null)
			{
				iMaxProgress = pObjectiveCondition.Value.Value;
			}
			return iMaxProgress;
		}

		/// <summary>
		/// The resolver holds no state, so there is nothing to clear.
		/// </summary>
		public void ResetProgress()
		{
		}

		public bool IsIncremental()
		{
			return false;
		}

		#endregion
	}
}
