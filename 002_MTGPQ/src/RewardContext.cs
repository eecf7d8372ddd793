/*
 * Sets up the reward screen. Start creates a RewardController object and wires it to the reward
 * view and dispatcher. It instantiates the icon and menu card pool prefabs only when PoolManager
 * has no pool of that name, and turns the backgrounds on or off from NoBackground. OnDestroy
 * destroys the controller object.
 */
using PathologicalGames;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

using MTGPQ;
using System.Collections.Generic;
using MTGPQ.Events;
using MTGPQ.View;

public class RewardContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	public GameObject Root
	{
		get { return _root; }
	}

	[SerializeField]
	private UGUIRewardView _objectiveView;

	[SerializeField]
	private RewardEventDispatcher _dispatcher;

	[SerializeField]
	private List<GameObject> _backgrounds;

	/// <summary>
	/// Only read in Start, so it must be set before then. When it is true, every background is
	/// deactivated.
	/// </summary>
	public bool NoBackground { get; set;}

    private GameObject _controller;

	[SerializeField]
	private GameObject _menuCardPoolPrefab;

	[SerializeField]
	private GameObject _iconFactoryPrefab;

	void Start()
    {
	    _controller = new GameObject("RewardController");
        RewardController controller = _controller.AddComponent<RewardController>();
	    controller.ObjectiveView = _objectiveView;
	    controller.Dispatcher = _dispatcher;

        // Each pool is checked by name, so a pool that already exists is reused. A missing pool is
        // created from its prefab under this context's transform.
        if ( !PoolManager.Pools.ContainsKey( Constants.kIconsPoolName ) )
        {
	        GameObject newIconFactory = GameObject.Instantiate( _iconFactoryPrefab );
	        newIconFactory.transform.SetParent( transform );
        }

        if ( !PoolManager.Pools.ContainsKey( Constants.kMenuCardPoolName ) )
        {
	        GameObject newMenuCardPool = GameObject.Instantiate( _menuCardPoolPrefab );
                newMenuCardPool.transform.SetParent( transform );
        }
	    
	    foreach (var background in _backgrounds)
	    {
	    	background.SetActive(!NoBackground);
	    }
    }

	public override void OnDestroy()
	{
		Destroy( _controller );

		base.OnDestroy();
	}
}
