using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// The contexts the loaded scenes registered, by type: one registry the states and the scenes share
	/// </summary>
	public class PresentationStateContextRepo : ScriptableObject
	{
		private static readonly Dictionary<Type, PresentationStateContext> _contexts = new Dictionary<Type, PresentationStateContext>();

		public void Register(PresentationStateContext context)
		{
			_contexts[context.GetType()] = context;
		}

		public void Unregister(PresentationStateContext context)
		{
			PresentationStateContext registered;
			if (_contexts.TryGetValue(context.GetType(), out registered) && registered == context)
			{
				_contexts.Remove(context.GetType());
			}
		}

		public bool HasContext(string typeName)
		{
			foreach (KeyValuePair<Type, PresentationStateContext> context in _contexts)
			{
				if (context.Key.FullName == typeName && context.Value != null)
				{
					return true;
				}
			}
			return false;
		}

		public bool HasContext<T>() where T : PresentationStateContext
		{
			return GetContext<T>() != null;
		}

		public T GetContext<T>() where T : PresentationStateContext
		{
			PresentationStateContext context;
			return _contexts.TryGetValue(typeof(T), out context) && context != null ? (T)context : null;
		}

		public bool TryGetContext<T>(out T context) where T : PresentationStateContext
		{
			context = GetContext<T>();
			return context != null;
		}

		public IEnumerator<T> WaitContext<T>() where T : PresentationStateContext
		{
			while (GetContext<T>() == null)
			{
				yield return null;
			}
			yield return GetContext<T>();
		}
	}
}
