/*
 * Keeps a map from GameObjects to predicates. UpdateView sets each object's active state from its
 * predicate, then calls the SetViewState hook only while this component is active and enabled.
 * Subclasses fill the map in Awake and may override the hook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.View
{
	public abstract class GuildViewBase : MonoBehaviour
	{
		[SerializeField]
		private GuildController _controller;
		public GuildController TopController { get { return _controller; } }

		private readonly Dictionary<GameObject, Func<bool>> _shouldBeEnabled = new Dictionary<GameObject, Func<bool>>();
		protected Dictionary<GameObject, Func<bool>> ShouldBeEnabled { get { return _shouldBeEnabled; } }

		public void UpdateView()
		{
			foreach (var go in _shouldBeEnabled)
			{
				go.Key.SetActive(go.Value());
			}
			if (isActiveAndEnabled && gameObject.activeInHierarchy)
			{
				SetViewState();
			}
		}

		protected virtual void SetViewState()
		{
		}
	}
}
