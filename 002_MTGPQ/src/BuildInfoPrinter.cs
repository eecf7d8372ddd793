/*
 * Logs the static data change date, the asset bundle manager and every BuildInfo.Datas entry. The
 * entries are written as "[key]: value" lines and logged in chunks, so each log message stays
 * short.
 */
using System.Collections.Generic;
using UnityEngine;

using Lorrorio.Unity.BuildTools;


using MTGPQ.View;

public class BuildInfoPrinter : MonoBehaviour
{
	private void OnEnable()
	{
		PrintBuildInfo();
	}

	public static void PrintBuildInfo()
	{
		Debug.Log("static data change: " + UGUIStaticDataVersion.GetChangeDate());
        Debug.Log("Asset Bundle Manager: "+ApplicationContextProxy.AssetBundleManager);
        string buildInfo = string.Empty;
        int counter = 0;
		foreach( KeyValuePair<string, object> item in BuildInfo.Datas )
		{
            if (counter == 0)
                buildInfo = "---- build info:";
	
            buildInfo += "["+item.Key+"]: "+item.Value+"\n";

			counter++;
			// The counter wraps after 21 entries, which flushes one chunk per 21 items. With no
			// entries, the log at the end prints an empty string.
			counter = (counter > 20) ? 0 : counter;
			
			if (counter == 0)
			{
				Debug.Log(buildInfo);
			}
			
		}
		Debug.Log(buildInfo);
	}
}
