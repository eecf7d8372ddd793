/*
 * Routes objective queries to the resolver registered for the condition's ObjectiveType. The
 * static constructor builds a resolver table once per process, and every MissionRunner instance
 * shares it. Each runner holds its own MissionProgress per condition, created on first use by
 * GetProgress or IsComplete and handed to the resolver so resolvers can keep turn history.
 * ResetProgress discards those records. Profile objectives are answered separately through
 * IsCompleteByProfile.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using UnityEngine;
using Type = System.Type;

namespace MTGPQ.Mission
{
	public class MissionRunner
	{
		private static Dictionary<ObjectiveType, IMissionBase>
				m_dMissionResolvers;
		
		static MissionRunner()
		{
			m_dMissionResolvers = new Dictionary<ObjectiveType, IMissionBase>();
			// Scans every type in the named assembly. A type is registered only if it is
			// assignable to IMissionBase and carries MissionResolverAttribute, so untagged
			// abstract bases are never instantiated.
			Assembly eAssembly = Assembly.Load("Assembly-CSharp");
			Type[] eTypes = eAssembly.GetTypes();
			for (int i = 0, iLen = eTypes.Length; i < iLen; ++i)
			{
				Type eType = eTypes[i];
				if (typeof(IMissionBase).IsAssignableFrom(eType))
				{
					object[] aObjs = eType.GetCustomAttributes(true);
					for (int j = 0, jLen = aObjs.Length; j < jLen; ++j)
					{
						object obj = aObjs[j];
						if (obj is MissionResolverAttribute)
						{
							MissionResolverAttribute
									eAttribute =
											obj as MissionResolverAttribute;
							foreach (ObjectiveType
									eObjectiveType in eAttribute
										.ObjectiveTypes)
							{
								// The first type found for an objective type wins, and later
								// claims are ignored. Instances are created per objective type, so
								// a class listing two types gets two separate instances.
								if (!m_dMissionResolvers.ContainsKey(
										eObjectiveType))
									m_dMissionResolvers.Add(
											eObjectiveType,
											Activator.CreateInstance(eType)
												as IMissionBase);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Per-runner progress records, keyed by the condition object itself.
		/// </summary>
		private Dictionary<ObjectiveCondition, MissionProgress>
				m_dMissionsProgress = new Dictionary<ObjectiveCondition, MissionProgress>();
		
		/// <summary>
		/// Returns 0 without consulting the resolver when no battle log turn is given or no
		/// resolver is registered for the type.
		/// </summary>
		public int GetProgress(MTGPQ.Service.GameStats pGameStats,
								BattleLogTurn pBattleLogTurn,
								PlayerController pPlayer,
								Encounter pEncounter,
								ObjectiveCondition pObjectiveCondition)
		{
			int iProgress = 0;
			if (pBattleLogTurn != null && m_dMissionResolvers != null &&
			    m_dMissionResolvers.TryGetValue(
					    pObjectiveCondition.ObjectiveType,
					    out IMissionBase eResolver))
			{
				MissionProgress
						eMissionProgress = GetMissionProgress(
								pObjectiveCondition);
				iProgress = eResolver.GetProgress(
						eMissionProgress,
						pGameStats,
						pBattleLogTurn,
						pPlayer,
						pEncounter,
						pObjectiveCondition);
			}

			return iProgress;
		}

		public int GetMaxProgress(MTGPQ.Service.GameStats pGameStats,
								PlayerController pPlayer,
								Encounter pEncounter,
								ObjectiveCondition pObjectiveCondition)
		{
			int iMaxProgress = 0;
			if (m_dMissionResolvers != null &&
			    m_dMissionResolvers.TryGetValue(pObjectiveCondition.ObjectiveType,
					    out IMissionBase eResolver))
			{
				iMaxProgress = eResolver.GetMaxProgress(pGameStats,
						pPlayer,
						pEncounter,
						pObjectiveCondition);
			}
			
			return iMaxProgress;
		}

		/// <summary>
		/// This can create an empty progress record for the condition, so a resolver that reads
		/// stored totals sees zero if GetProgress has not been fed any turns.
		/// </summary>
		public bool IsComplete(MTGPQ.Service.GameStats pGameStats,
								PlayerController pPlayer,
								Encounter pEncounter,
								ObjectiveCondition pObjectiveCondition)
		{
			bool bComplete = false;
			if (m_dMissionResolvers != null &&
			    m_dMissionResolvers.TryGetValue(pObjectiveCondition.ObjectiveType,
					    out IMissionBase eResolver))
			{
				MissionProgress
						eMissionProgress = GetMissionProgress(
								pObjectiveCondition);
				bComplete = eResolver.IsComplete(eMissionProgress,
						pGameStats,
						pPlayer,
						pEncounter,
						pObjectiveCondition);
			}

			return bComplete;
		}

		/// <summary>
		/// True only when some tagged resolver class claimed this objective type.
		/// </summary>
		public bool HasObjective(ObjectiveType eObjectiveType)
		{
			return m_dMissionResolvers != null &&
			       m_dMissionResolvers.ContainsKey(eObjectiveType);
		}

		/// <summary>
		/// Unregistered types report false.
		/// </summary>
		public bool IsIncremental(ObjectiveType eObjectiveType)
		{
			if (m_dMissionResolvers != null &&
			    m_dMissionResolvers.TryGetValue(eObjectiveType,
					    out IMissionBase eResolver))
				return eResolver.IsIncremental();
			return false;
		}
		
		private MissionProgress GetMissionProgress(
				ObjectiveCondition pObjectiveCondition)
		{
			MissionProgress eProgress = null;
			if (m_dMissionsProgress.ContainsKey(pObjectiveCondition))
			{
				eProgress = m_dMissionsProgress[pObjectiveCondition];
			}
			else
			{
				eProgress = new MissionProgress();
				m_dMissionsProgress.Add(pObjectiveCondition, eProgress);
			}

			return eProgress;
		}
		
		/// <summary>
		/// Each record is cleared and then dropped from the map, so the next query starts from a
		/// fresh MissionProgress.
		/// </summary>
		public void ResetProgress()
		{
			if (m_dMissionsProgress != null)
			{
				foreach (MissionProgress eMissionProgress in m_dMissionsProgress
					.Values)
				{
					eMissionProgress.ClearProgress();
				}
				m_dMissionsProgress.Clear();
			}
		}

		/// <summary>
		/// Only resolvers derived from ProfileMissionBase are asked. Any other registered resolver,
		/// or an unknown type, yields false.
		/// </summary>
		public bool IsCompleteByProfile(UserProfile pUserProfile,
								ObjectiveCondition pCondition)
		{
			ObjectiveType eObjectiveType = pCondition.ObjectiveType;
			bool bComplete = false;
			if (m_dMissionResolvers != null &&
			    m_dMissionResolvers.TryGetValue(eObjectiveType,
					    out IMissionBase eResolver))
			{
				ProfileMissionBase eProfileResolver =
						eResolver as ProfileMissionBase;
				if (eProfileResolver != null)
				{
					bComplete = eProfileResolver.IsCompleteByProfile(
							pUserProfile,
							pCondition);
				}
			}

			return bComplete;
		}
	}
}
