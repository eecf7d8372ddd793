/*
 * Tags an IMissionBase class with the objective types it resolves. MissionRunner reads the tag by
 * reflection. A null or empty argument becomes an empty array, so ObjectiveTypes is never null.
 */
using System;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Mission
{
	public class MissionResolverAttribute : Attribute
	{
		public ObjectiveType[]  ObjectiveTypes { get { return m_lObjectiveTypes; } }

		private ObjectiveType[] m_lObjectiveTypes;

		public MissionResolverAttribute(params ObjectiveType[] lObjectiveTypes)
		{
			if (lObjectiveTypes != null && lObjectiveTypes.Length > 0)
				m_lObjectiveTypes = lObjectiveTypes;
			else
				m_lObjectiveTypes = new ObjectiveType[0];
		}
	}
}
