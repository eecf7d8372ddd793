// Plain stand-in of the Helpshift SDK's bridge: the SDK is not here, so no help center opens.
public static class HelpshiftBridge
{
	public static void OpenHelpCenterSingleFaq(string sFaqPublishId)
	{
	}
}
