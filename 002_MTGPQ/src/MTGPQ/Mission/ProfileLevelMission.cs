using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Mission
{
	/// <summary>
	/// Completes a ProfileLevel objective when the user's level passes the comparison in the
	/// condition's Value.
	/// </summary>
	[MissionResolver(ObjectiveType.ProfileLevel)]
	public class ProfileLevelMission : ProfileMissionBase
	{
		public override bool IsCompleteByProfile(UserProfile pUserProfile, ObjectiveCondition pObjectiveCondition)
		{
			return pObjectiveCondition.Value.Check(pUserProfile.GetLevel());
		}
	}
}
