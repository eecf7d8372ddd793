/*
 * Completes a ProfileInventory objective when the user's collection holds the item whose id is the
 * condition's first EntityIds entry.
 */
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Mission
{
	[MissionResolver(ObjectiveType.ProfileInventory)]
	public class ProfileInventoryMission : ProfileMissionBase
	{
		public override bool IsCompleteByProfile(UserProfile pUserProfile, ObjectiveCondition pObjectiveCondition)
		{
			return pUserProfile.Collection.HasInventoryItemId(pObjectiveCondition.EntityIds[0]);
		}
	}
}
