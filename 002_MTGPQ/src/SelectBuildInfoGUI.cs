// Plain stand-in of the developers' build-info chooser of scene_SelectBuildInfo: no scene or GUI is drawn here;
// it keeps the address of the list of build infos it was given.
using UnityEngine;

public class SelectBuildInfoGUI : MonoBehaviour
{
	public string RequestUrl { get; private set; }

	public void SetRequestUrl(string sUrl)
	{
		RequestUrl = sUrl;
	}
}
