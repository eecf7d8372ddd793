/*
 * Collects client errors and forwards them to Mixpanel. On the first Start, it creates and loads
 * an ErrorDataCollector, keeps its object across scene loads, subscribes to Unity's log callback
 * and reports leftover crash reports. Errors, exceptions and asserts that match no blacklist
 * pattern go to the collector through TrackError. Each frame, SendStored copies the collector's
 * stored request stats into a queue once the send rule allows it and clears the save. PushLogs
 * then sends that queue to MixpanelManager and empties it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Lorrorio.Core;

using Solmevio.Utils;
using Solmevio.DataCollection;

using MTGPQ.Service;
using MTGPQ.Utilities;

public class ErrorController : MonoBehaviour
{
	/// <summary>
	/// The flag is static, so only the first instance to run Start initializes. Later instances
	/// keep a null m_pCollector, and their TrackError does nothing.
	/// </summary>
	public static bool m_bInitialized = false;
    /// <summary>
    /// A log message is skipped when it contains any of these substrings.
    /// </summary>
    public static string[] m_BlackList = {
        "ServiceRequestError: Route=",
    };

    /// <summary>
    /// SendStored sets this when it queues entries, and PushLogs clears it after sending them.
    /// </summary>
    private bool m_bUpdate;

    protected ErrorDataCollector m_pCollector;

    /// <summary>
    /// Each dictionary holds the five keys ErrorType, ErrorTitle, ErrorMessage, ErrorCode and
    /// ErrorAction, which PushLogs reads back.
    /// </summary>
    private List<Dictionary<string, string>> m_vQueue = new List<Dictionary<string, string>>();
	
	void Start()
	{
		if(!m_bInitialized)
		{
            m_pCollector = new ErrorDataCollector();
            m_pCollector.Load();

			DontDestroyOnLoad(gameObject);
			
			StartTrackUnityErrors();
			// This must run after the collector is created, because TrackError returns early while
			// m_pCollector is null.
			CheckCrashReport();
			
			m_bInitialized = true;
		}
	}

    void Update()
    {
        if (m_bUpdate)
        {
            // PushLogs runs before SendStored, so entries queued in this frame are pushed on a
            // later Update at the earliest.
            PushLogs();
        }
        SendStored();
    }

    private void StartTrackUnityErrors()
    {
        Application.logMessageReceived += Application_logMessageReceived;
    }

    /// <summary>
    /// Warnings and plain logs are ignored. Each of the other three types gets its own title, and
    /// the LogType name is passed as the action.
    /// </summary>
    private void Application_logMessageReceived(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Error)
        {
            if (ShouldLog(condition))
                TrackError("Client", "UnityError", condition, stackTrace, type.ToString());
        }
        else if (type == LogType.Exception)
        {
            if (ShouldLog(condition))
                TrackError("Client", "UnityException", condition, stackTrace, type.ToString());
        }
        else if (type == LogType.Assert)
        {
            if (ShouldLog(condition))
                TrackError("Client", "UnityAssert", condition, stackTrace, type.ToString());
        }
    }

    /// <summary>
    /// Returns false on the first substring match. For example, "ServiceRequestError: Route=/x" is
    /// not logged.
    /// </summary>
    private bool ShouldLog(string sLog)
    {
        for (int i = 0; i < m_BlackList.Length; i++)
        {
            if (sLog.Contains(m_BlackList[i]))
            {
                return false;
            }
        }

        return true;
    }

    public void CheckCrashReport()
    {
        CrashReport[] reports = CrashReport.reports;
        foreach (CrashReport report in reports)
        {
            // Each crash report becomes a "Crash" entry with its text as the message. RemoveAll
            // afterwards keeps the same reports from being tracked again.
            TrackError("Client", "Crash", report.text, "Crash", "Crash");
        }
        CrashReport.RemoveAll();
    }

    public void SendStored()
    {
		// While CanSend stays true, this runs every frame. m_bUpdate is set only when at least one
		// stat was queued.
		if(m_pCollector != null && m_pCollector.SendRule.CanSend)
        {
            foreach (KeyValuePair<string, ErrorDataCollector.RequestStat> pair in m_pCollector.RequestStatList)
            {
                ErrorDataCollector.RequestStat stat = pair.Value;
                Dictionary<string, string> values = new Dictionary<string, string>();
                values["ErrorType"] = stat.ErrorType;
                values["ErrorTitle"] = stat.ErrorTitle;
                values["ErrorMessage"] = stat.ErrorMessage;
                values["ErrorCode"] = stat.ErrorCode;
                values["ErrorAction"] = stat.ErrorAction;
                m_vQueue.Add(values);

                m_bUpdate = true;
            }
            m_pCollector.ClearSave();
        }
    }

    public void TrackError(string sErrorType, string sErrorTitle, string sErrorMessage, string sErrorCode, string sErrorAction)
    {
        if (m_pCollector == null)
        {
            return;
        }

        if (m_pCollector != null)
		{
			m_pCollector.TrackError(sErrorType, sErrorTitle, sErrorMessage, sErrorCode, sErrorAction);
		}
    }

    private void PushLogs()
    {
        // Returns without clearing the queue, so entries wait until MixpanelManager is
        // initialized.
        if (!MixpanelManager.Initialized)
        {
            return;
        }

        for (int i = 0; i < m_vQueue.Count; i++)
        {
            SingletonBehaviour<MixpanelManager>.Instance.TrackError(m_vQueue[i]["ErrorType"], m_vQueue[i]["ErrorTitle"],
                m_vQueue[i]["ErrorMessage"], m_vQueue[i]["ErrorCode"], m_vQueue[i]["ErrorAction"]);
        }

        m_vQueue.Clear();
        m_bUpdate = false;
    }
}
