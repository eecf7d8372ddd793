/*
 * Exposes a booster opening controller assigned in the Unity inspector through a read-only
 * property.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;


public class BoosterOpeningContext : PresentationStateContext {
    [SerializeField]
    private BoosterOpeningController _controller;

    public BoosterOpeningController Controller { get { return _controller; } }
}
