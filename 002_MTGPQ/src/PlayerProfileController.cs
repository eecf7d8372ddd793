using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfileController : MonoBehaviour
{
	// The avatar the player chose, among the profile customization items; its art is not loaded here (no art), the image keeps its texture
	public static ProfileCustomizationItemData RequestImageForAvatar(RawImage pImage, UserProfile pUserProfile)
	{
		PlayerCustomData pCustomData = pUserProfile.GetCustomData();
		if (pCustomData == null || string.IsNullOrEmpty(pCustomData.Avatar))
		{
			return null;
		}
		List<Entity> lItems = ApplicationContextProxy.StaticDatabaseLocator.Get<IProfileCustomizationDatabase>().GetProfileCustomizations();
		foreach (Entity pEntity in lItems)
		{
			ProfileCustomizationItemData pData = pEntity.GetComponent<ProfileCustomizationItemData>();
			if (pData.ItemType == ProfileCustomizationItemType.Avatar && pData.Id == pCustomData.Avatar)
			{
				return pData;
			}
		}
		return null;
	}
}
