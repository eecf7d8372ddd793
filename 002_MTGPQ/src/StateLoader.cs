/// <summary>
/// The names of the states the sub presentations run, and of the scenes the states load
/// </summary>
public static class StateLoader
{
	public const string StateGenericPopup = "GenericPopupState";
	public const string StateGenericServiceRequest = "GenericServiceRequestState";
	public const string StateGenericBackendServiceRequest = "GenericBackendServiceRequestState";
	public const string StateLoadDefaultSystem = "LoadDefaultSystemState";
	public const string StateFacebookLogin = "FacebookLoginState";

	// The scene of a card shown alone, which the gallery export renders
	public const string SceneCard = "scene_Card";
}
