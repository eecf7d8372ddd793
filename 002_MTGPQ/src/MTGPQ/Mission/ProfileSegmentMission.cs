using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Mission
{
	/// <summary>
	/// Completes a ProfileSegment objective when the user profile has the tag given by the
	/// condition's first EntityIds entry.
	/// </summary>
	[MissionResolver(ObjectiveType.ProfileSegment)]
	public class ProfileSegmentMission : ProfileMissionBase
	{
		public override bool IsCompleteByProfile(UserProfile pUserProfile, ObjectiveCondition pObjectiveCondition)
		{
			return pUserProfile.HasTag(pObjectiveCondition.EntityIds[0]);
		}
	}
}
