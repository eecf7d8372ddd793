/*
 * Host for a Presentation that starts and stops root coroutines for IEnumerator tasks and finds
 * components by type name.
 */
using System.Collections.Generic; 
using System.Collections;
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	public interface IPresentationHost:IHost
	{
		Presentation Presentation { get; }

		Coroutine StartRootCoroutine (IEnumerator task);

		void StopRootCoroutine (IEnumerator task);

		UnityEngine.Component GetComponent(string typeName);
	}

}
