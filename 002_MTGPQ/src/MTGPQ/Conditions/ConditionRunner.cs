using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Abilities;
namespace MTGPQ.Conditions
{
	public static class ConditionRunner
	{
		private static Dictionary<ConditionType, ConditionBase> _conditionResolvers;

		static ConditionRunner()
		{
			_conditionResolvers = new Dictionary<ConditionType, ConditionBase>();

			System.Reflection.Assembly gameAssembly = System.Reflection.Assembly.Load("Assembly-CSharp");
			Type[] types = gameAssembly.GetTypes();
			for (int i = 0, n = types.Length; i < n; ++i)
			{
				Type type = types[i];
				if (!type.IsSubclassOf(typeof(ConditionBase)) || type.IsAbstract)
					continue;

				object[] attributes = type.GetCustomAttributes(typeof(ConditionResolverAttribute), true);
				for (int j = 0; j < attributes.Length; ++j)
				{
					ConditionResolverAttribute resolver = (ConditionResolverAttribute)attributes[j];
					if (!_conditionResolvers.ContainsKey(resolver.type))
						_conditionResolvers.Add(resolver.type, Activator.CreateInstance(type, true) as ConditionBase);
				}
			}
		}

		public static bool Check(AbilityEventData abilityEventData, List<ConditionData> conditions, bool hasOptionalConditions, bool logFailure = false)
		{
			if (conditions == null || conditions.Count == 0)
				return true;

			for (int i = 0; i < conditions.Count; i++)
			{
				bool bPassed = Check(abilityEventData, conditions[i]);
				if (bPassed && hasOptionalConditions)
					return true;
				if (!bPassed && !hasOptionalConditions)
				{
					if (logFailure)
						Debug.Log(string.Format("[ConditionRunner] Condition '{0}' failed.", conditions[i].ConditionType));
					return false;
				}
			}
			return !hasOptionalConditions;
		}

		public static bool Check(AbilityEventData abilityEventData, ConditionData condition)
		{
			if (condition == null)
				return true;

			ConditionBase resolver;
			if (!_conditionResolvers.TryGetValue(condition.ConditionType, out resolver))
			{
				Debug.LogError(string.Format("[ConditionRunner] Unable to resolve type '{0}', No implementation was found.", condition.ConditionType));
				return false;
			}
			return resolver.Check(abilityEventData, condition);
		}

		public static string GetDescription(CardData card, ConditionData condition)
		{
			ConditionBase resolver;
			if (!_conditionResolvers.TryGetValue(condition.ConditionType, out resolver))
				return "NO_IMP";
			return resolver.GetDescription(card, condition);
		}
	}
}
