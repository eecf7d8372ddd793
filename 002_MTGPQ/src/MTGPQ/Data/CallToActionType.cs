namespace MTGPQ.Data
{
	/// <summary>
	/// Describes a particular type of actions in timeline
	/// </summary>
	public enum CallToActionType {
		/// <summary>
		/// None is zero, the default when no call to action is set.
		/// </summary>
		None												=	0x00,
		/// <summary>
		/// Open external link
		/// </summary>
		OpenExternalLink									=	0x01,
		/// <summary>
		/// Go to campaign menu/ story tell
		/// </summary>
		GoToStoryMode										=	0x02,

		/// <summary>
		/// This is 0x04; no member has 0x03, 0x05 or 0x06.
		/// </summary>
		GoToEvent											=	0x04,									
		/// <summary>
		/// Goes to store and searchs the featured tab for item listed in parameter(0). Params(1) = selected tab, Params(2) = Offset
		/// </summary>
		GoToStoreFeatured									=	0x07,									
		/// <summary>
		/// Goes to inventory and opens mail tab
		/// </summary>
		CollectReward										=	0x08,

		/// <summary>
		/// 0x09 and 0x0A have no member, so this is 0x0B (11).
		/// </summary>
		GoToVaultBooster									=	0x0B,

		GoToVaultPlaneswalker								=	0x0C,

		GoToDeckBuilding									=	0x0D,

		GoToInventory										=	0x0E,

		GoToSettings										=	0x0F,

		GoToIAPStore										=	0x10,

		BuyProduct											=	0x11,

		GoToStoryModeBFZ									=	0x12,
		
		GoToStoryModeHeroic									=	0x13,

		GoToColorMasteryInfoPopup							=	0x14,

		GoToColorMasteryPlatinumInfoPopup					=	0x15,

		GoToTrainingSOI										=	0x16,

		Dismiss												= 	0x17,
		
		UpdateApp											= 	0x18,

		OpenZendesk											= 	0x19,
		
		GoToSocial											= 	0x1A,

		ShowFacebookLoginPopup								=	0x1B,

		GoToSubscriptionsStore								=	0x1C,

		OpenHelpCenterSingleFaq								=	0x1D,

		InboxGoToStoryMode									=	0x1E,
		
		OpenHelpCenterSectionFaq							=	0x1F,

		/// <summary>
		/// The highest value is 0x20 = 32.
		/// </summary>
		TriggerTutorial										= 	0x20,
	}
}
