/*
 * Describes the setup of a battle test: random seed, version, the player and opponent
 * (planeswalker, experience, damage taken, card list, input resolver and recorded input), the
 * expected encounter state, and lists of special rules, objectives and tutorial events. The three
 * lists hold Thrift data objects. ThriftListDataParams uses Unity's serialization callbacks to
 * store each object as a JSON string in m_lJsons and to rebuild the objects from those strings
 * after loading. Objectives and tutorials are marked JsonIgnore, so Newtonsoft JSON output
 * includes only the special rules.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Lorrorio.Unity.Serialization;
using Thrift.Protocol;

namespace MTGPQ.BattleTest
{
    [System.Serializable]
    public class BattleParams
    {
        public int m_iRandomSeed;
        public string m_sVersion;
        public PlayerParams m_pPayer = new PlayerParams();
        public PlayerParams m_pOpponent = new PlayerParams();
        public ExpectedStateParams m_pExpectedState = new ExpectedStateParams();
		[JsonIgnore] public ObjectiveParams m_pObjectives = new ObjectiveParams();
        public SpecialRuleParams m_pSpecialRules = new SpecialRuleParams();
        [JsonIgnore] public TutorialParams m_pTutorials = new TutorialParams();
    }

    [System.Serializable]
    public class PlayerParams
    {
        public string m_sPlaneswalker;
        public int m_iExp;
        public int m_iDamageTaken;
        
        public List<string> m_lCards = new List<string>();
        public InputParams m_pInputParam = new InputParams();
    }

    [System.Serializable]
    public class InputParams
    {
        public string m_sInputResolver;
        public EncounterInputData m_pEncounterInputData;
    }

    [System.Serializable]
    public class ExpectedStateParams
    {
        public EncounterStateData m_pEncounterState;
    }

	/// <summary>
	/// The objects live in the private list, and m_lJsons is the form that gets serialized; the two
	/// agree only after one of the callbacks has run.
	/// </summary>
	public abstract class ThriftListDataParams<T> : ISerializationCallbackReceiver where T : class, TBase, new()
	{
		public List<string> m_lJsons;
    	private List<T> m_lSpecialRules = new List<T>();
    	
		/// <summary>
		/// Returns the live list rather than a copy, so items added here are written out on the
		/// next OnBeforeSerialize.
		/// </summary>
		public List<T> GetDataList()
		{
			return m_lSpecialRules;
		}

		public void OnBeforeSerialize()
		{
			// Builds a new string list on each save; null entries are skipped, so after a save and
			// a load the list can be shorter than before.
			m_lJsons = new List<string>( m_lSpecialRules.Count );
			
			foreach( T specialRuleData in m_lSpecialRules )
			{
				if( specialRuleData != null )
				{
					// Each object is written with the Thrift JSON protocol and the bytes are then
					// read back as UTF-8 text.
					byte[] serializedSpecialRuleData = specialRuleData.Serialize< TJSONProtocol >();
					string jsonData = System.Text.Encoding.UTF8.GetString( serializedSpecialRuleData );
					m_lJsons.Add( jsonData );
				}
			}
		}

		public void OnAfterDeserialize()
		{
			// Clears first so that a load replaces the current objects instead of adding to them.
			m_lSpecialRules.Clear();
			
			foreach( string jsonData in m_lJsons )
			{
				var serializedSpecialRuleData = System.Text.Encoding.UTF8.GetBytes ( jsonData );
				// Reverses the save step: UTF-8 bytes are read with the same JSON protocol into a
				// new T.
				T ruleData = serializedSpecialRuleData.DeserializeFromByteArray< T, TJSONProtocol >();
				m_lSpecialRules.Add( ruleData );
			}
		}
	}

	[System.Serializable]
	public class SpecialRuleParams : ThriftListDataParams< Data.EncounterSpecialRuleData > { }

	[System.Serializable]
	public class ObjectiveParams : ThriftListDataParams< Data.ObjectiveData > { }

	[System.Serializable]
	public class TutorialParams : ThriftListDataParams< Data.EncounterTutorialEventData > { }
}
