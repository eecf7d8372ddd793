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

	// The screen's fields, the visit of another player's profile, the infos' panel
	[SerializeField]
	private Text _username;
	[SerializeField]
	private RawImage _avatar;
	[SerializeField]
	private Text _title;
	[SerializeField]
	private PlayerProfileGuildController _guildController;
	[SerializeField]
	private UGUITabView _tabs;
	[SerializeField]
	private GameObject _closeButton;
	[SerializeField]
	private GameObject _infos;

	// Whether the screen shows another player's profile (ApplicationContextProxy.OtherProfile) rather than the player's
	public bool IsVisiting { get; private set; }

	public UserProfile GetUserProfile()
	{
		return IsVisiting ? ApplicationContextProxy.OtherProfile : ApplicationContextProxy.UserProfile;
	}

	public void SetVisiting(bool bVisiting)
	{
		IsVisiting = bVisiting;
	}

	public void SetSelected()
	{
		_tabs.SetSelectedTab(0, true);
	}

	public void SetCloseButtonActive(bool bActive)
	{
		_closeButton.SetActive(bActive);
	}

	public bool IsShowingInfos()
	{
		return _infos.activeSelf;
	}

	public void HideInfos()
	{
		_infos.SetActive(false);
	}

	// Fills the screen from the profile it shows: the name, the avatar and the title chosen, the guild
	public void PopulateFields()
	{
		UserProfile pUserProfile = GetUserProfile();
		_username.text = pUserProfile.Username;
		RequestImageForAvatar(_avatar, pUserProfile);

		_title.text = string.Empty;
		PlayerCustomData pCustomData = pUserProfile.GetCustomData();
		if (pCustomData != null && !string.IsNullOrEmpty(pCustomData.Title))
		{
			foreach (Entity pEntity in ApplicationContextProxy.StaticDatabaseLocator.Get<IProfileCustomizationDatabase>().GetProfileCustomizations())
			{
				ProfileCustomizationItemData pData = pEntity.GetComponent<ProfileCustomizationItemData>();
				if (pData.ItemType == ProfileCustomizationItemType.Title && pData.Id == pCustomData.Title)
				{
					_title.text = Lorrorio.Localization.Localization.GetString(pData.DisplayTitleKeyName);
				}
			}
		}

		_guildController.SetUserProfile(pUserProfile);
		_guildController.GetPlayerGuildData();
	}

	// The profile customization item of that id: the static data's, which every profile shares
	public static ProfileCustomizationItemData GetCustomizationItem(UserProfile pUserProfile, string sId)
	{
		List<Entity> lItems = ApplicationContextProxy.StaticDatabaseLocator.Get<IProfileCustomizationDatabase>().GetProfileCustomizations();
		return lItems.ConvertAll(e => e.GetComponent<ProfileCustomizationItemData>()).Find(d => d.Id == sId);
	}
}
