/*
 * Queues backend service requests under increasing integer ids, hands them out oldest first, and
 * keeps each finished request's status for later lookup by id. A caller queues a request with a
 * localization key, a request factory and optional settings, and keeps the returned id. A
 * processor then takes requests one at a time with GetNextPendingBackendServiceRequest and reports
 * each result through CompleteBackendServiceRequest. The caller polls with the id to check
 * completion, success, error code or payload. The two dictionaries share the same id space.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Service;
using System.Linq;
using UnityEngine;

public class BackendServiceRequestSettings
{
    /// <summary>
    /// Every option has a default, so new BackendServiceRequestSettings() shows the waiting popup
    /// and turns every other option off. A null error list becomes an empty list, so readers can
    /// test membership without a null check.
    /// </summary>
    public BackendServiceRequestSettings(bool showWaitingPopup = true, bool allowCancelOnError = false, int treatErrorAsSuccess = -1, List<int> treatErrorsAsSuccess = null, bool destroyLoadingOnError = false, bool destroyLoadingOnErrorAsSuccess = false, bool blockSimilar = false)
    {
        ShowWaitingPopup = showWaitingPopup;
        AllowCancelOnError = allowCancelOnError;
        TreatErrorAsSuccess = treatErrorAsSuccess;
        TreatErrorsAsSuccess = treatErrorsAsSuccess == null ? new List<int>() : treatErrorsAsSuccess;
        DestroyLoadingOnError = destroyLoadingOnError;
        DestroyLoadingOnErrorAsSuccess = destroyLoadingOnErrorAsSuccess;
        BlockSimilar = blockSimilar;
    }

    public bool ShowWaitingPopup { get; set; }

    //Specific settings
    public bool AllowCancelOnError { get; set; }

    /// <summary>
    /// Holds a single error code, kept apart from the list below; it defaults to -1.
    /// </summary>
    public int TreatErrorAsSuccess { get; set; }

    public List<int> TreatErrorsAsSuccess { get; set; }

    public bool DestroyLoadingOnError { get; set; }

    public bool DestroyLoadingOnErrorAsSuccess { get; set; }

    // Whether a request like one already queued is held back: its one caller turns it off, and the repo queues each request
    public bool BlockSimilar { get; set; }
}

[Serializable]
public class BackendServiceRequestRepo
{

    /// <summary>
    /// Text is looked up from the key once, when the request is queued, and the key is kept beside
    /// it.
    /// </summary>
    private class Item
    {
        public readonly string Text;
        public readonly string TextKey;
        public readonly IServiceRequestFactory ServiceRequestFactory;
        public readonly BackendServiceRequestSettings Settings;

        public Item(string sTextKey, IServiceRequestFactory serviceRequestFactory, BackendServiceRequestSettings settings)
        {
            TextKey = sTextKey;
            Text = Localization.GetString(sTextKey);
            ServiceRequestFactory = serviceRequestFactory;
            Settings = settings;
        }
    }

    /// <summary>
    /// Ids only grow and are never reused, so ordering the queue by key gives the order in which
    /// requests were queued.
    /// </summary>
    private int _nextId = 0;
    [SerializeField]
    private Dictionary<int, Item> _queue = new Dictionary<int, Item>();
    private Dictionary<int, IServiceRequestStatus> _completed = new Dictionary<int, IServiceRequestStatus>();

    /// <summary>
    /// The text argument is a localization key, not display text. With settings null, the request
    /// gets default settings, so Item.Settings is never null.
    /// </summary>
    public int QueueBackendServiceRequest(string text, IServiceRequestFactory serviceRequestFactory, BackendServiceRequestSettings settings = null)
    {
        var id = _nextId++;
        var item = new Item(text, serviceRequestFactory, settings != null ? settings : new BackendServiceRequestSettings());
        // Because each id is new, Add cannot hit a duplicate key here.
        _queue.Add(id, item);
        return id;
    }

    public bool GetNextPendingBackendServiceRequest(out int id, out string text, out string textKey, out IServiceRequestFactory serviceRequestFactory, out BackendServiceRequestSettings settings)
    {
        // Stop when no more entry left
        if (_queue.Count == 0)
        {
            // Every out parameter must be assigned before returning; id -1 marks that there was
            // nothing to take.
            id = -1;
            text = null;
            serviceRequestFactory = null;
            settings = null;
            textKey = null;
            return false;
        }

        // Get first item in the queue
        var item = _queue.OrderBy(entry => entry.Key).First();
        // The entry is removed before it is returned, so each request is handed out only once.
        _queue.Remove(item.Key);
        id = item.Key;
        text = item.Value.Text;
        textKey = item.Value.TextKey;
        serviceRequestFactory = item.Value.ServiceRequestFactory;
        settings = item.Value.Settings;

        return true;     
    }

    public bool HasPendingBackendServiceRequest()
    {
        return _queue.Count > 0;
    }

    public void CompleteBackendServiceRequest(int id, IServiceRequestStatus serviceRequestStatus)
    {
        // Dictionary.Add throws ArgumentException if this id already has a status, so each id is
        // completed only once.
        _completed.Add(id, serviceRequestStatus);
    }

    public bool IsBackendServiceRequestCompleted(int id)
    {
        return _completed.ContainsKey(id);
    }

    public bool IsBackendServiceRequestSuccessful(int id)
    {
        IServiceRequestStatus status = null;
        if (_completed.TryGetValue(id, out status))
        {
            // Returns false for an unknown or unfinished id as well as for a failure, so callers
            // check IsBackendServiceRequestCompleted first to tell pending from failed.
            return status.State == ServiceRequestStatusState.Success;
        }
        return false;
    }

    public int GetBackendServiceRequestErrorCode(int id)
    {
        IServiceRequestStatus status = null;
        if (_completed.TryGetValue(id, out status))
        {
            if (status.Error != null)
            {
                return status.Error.StatusCode;
            }
        }
        // Returns -1 for an unknown id, for an unfinished one, or for a status without an error.
        return -1;
    }

    public T GetBackendServiceRequestPayload<T>(int id) where T: class
    {
        IServiceRequestStatus status = null;
        if (_completed.TryGetValue(id, out status))
        {
            // The cast throws InvalidCastException if the stored status is not a
            // ServiceRequestStatus; `as T` returns null when the payload is not a T.
            return ((ServiceRequestStatus) status).Payload as T;
        }
        return null;
    }
}
