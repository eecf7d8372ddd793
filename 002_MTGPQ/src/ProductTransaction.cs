/*
 * Tracks one purchase of a product, given either by id or by Product object, along with its
 * quantity and planeswalker id. It moves from Pending to Active to Completed and keeps the service
 * result once completed. A new transaction starts Pending. SetIsActive and SetCompleted move it
 * forward, and the result queries read the status stored by SetCompleted.
 */
using System;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

[Serializable()]
public class ProductTransaction
{
    public enum State
    {
        Pending,
        Active,
        Completed
    }

    private readonly string _id;
    private readonly Product _product;
    private readonly string _productId;
    private readonly int _quantity;
    private readonly string _planeswalkerId;
    private State _state;
    private ServiceRequestStatus _serviceRequestStatus;

    /// <summary>
    /// Only the id is kept here, and the product stays null, so ProductId returns this id.
    /// </summary>
    public ProductTransaction(string id, string productId, int quantity = 1, string planeswalkerId = "")
    {
        _id = id;
        _productId = productId;
        _quantity = quantity;
        _planeswalkerId = planeswalkerId;

        _state = State.Pending;
    }

    /// <summary>
    /// The string id stays null here, so ProductId reads it from the product.
    /// </summary>
    public ProductTransaction(string id, Product product, int quantity = 1, string planeswalkerId = "")
    {
        _id = id;
        _product = product;
        _quantity = quantity;
        _planeswalkerId = planeswalkerId;

        _state = State.Pending;
    }

    public IServiceRequestStatus ServiceRequestStatus { get { return _serviceRequestStatus; } }

    public string Id
    {
        get { return _id; }
    }

    public string ProductId
    {
        // A product object takes precedence over the stored string id when both could apply.
        get { return _product != null ? _product.Id : _productId; }
    }

    public Product Product
    {
        get { return _product; }
    }

    public int Quantity
    {
        get { return _quantity; }
    }

    public string PlaneswalkerId
    {
        get { return _planeswalkerId; }
    }

    public void SetIsActive()
    {
        // Sets Active regardless of the current state.
        _state = State.Active;
    }

    public void SetCompleted(ServiceRequestStatus serviceRequestStatus)
    {
        _state = State.Completed;
        _serviceRequestStatus = serviceRequestStatus;
    }

    public bool IsPending()
    {
        return _state == State.Pending;
    }

    public bool IsCompleted()
    {
        return _state == State.Completed;
    }

    public bool IsSuccessful()
    {
        // Reads the stored status, which is null until SetCompleted runs, so calling this earlier
        // throws NullReferenceException.
        return _serviceRequestStatus.State == ServiceRequestStatusState.Success;
    }

    public T GetPayload<T>() where T : class
    {
        // Also needs SetCompleted first; it returns null when the payload is not a T.
        return _serviceRequestStatus.Payload as T;
    }
}
