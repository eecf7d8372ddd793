using UnityEngine;
using Firebase;
using System.Collections.Generic;
using Lorrorio.FabricCrashlytics;

using Lorrorio.Core;

namespace MTGPQ.Service
{
	/// <summary>
	/// Firebase Manager class to handle the notifications of the app
	/// </summary>
	public static class FirebaseManager
	{
		public static bool	Initialized
		{
			get
			{
				return (m_bInitialized);
			}
		}

		private static List<System.Action>	lActionsOnInitialized	= new List<System.Action>();

		private static bool	m_bInitialized	= false;

		public static void	Initialize()
		{
			UnityEngine.Debug.Log ("FirebaseApp.CheckAndFixDependenciesAsync");
			// The continuation is scheduled on the caller's synchronization context, so queued
			// actions run there rather than on a worker thread.
			FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
																   {
																	   var dependencyStatus = task.Result;
																	   if (dependencyStatus == DependencyStatus.Available) {
																		   // 	Create and hold a reference to your FirebaseApp,
																		   // where app is a Firebase.FirebaseApp property of your application class.
																		   FirebaseApp	pFirebaseApp	= FirebaseApp.DefaultInstance;

																		   // The flag is set before the queue is drained, so
																		   // actions added during the drain run immediately
																		   // instead of being queued.
																		   m_bInitialized = true;
																		   UnityEngine.Debug.Log ("Firebase started");
																		   RunActionsOnQueue();

																	   } else {
																		   // Initialized then stays false, so queued actions
																		   // never run and new ones keep being queued.
																		   UnityEngine.Debug.LogError(System.String.Format(
																			   "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
																		   // Firebase Unity SDK is not safe to use here.
																	   }
																   }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
		}

		/// <summary>
		/// Runs the action now if initialized; otherwise holds it until initialization succeeds.
		/// </summary>
		public static void	AddActionToQueue(System.Action pNewAction)
		{
			if (true == Initialized)
			{
				pNewAction.Invoke();
			}
			else if (lActionsOnInitialized != null)
			{
				lActionsOnInitialized.Add(pNewAction);
			}
		}

		private static void	RunActionsOnQueue()
		{
			for (int iIndex = 0; iIndex < lActionsOnInitialized.Count; ++iIndex)
			{
				lActionsOnInitialized[iIndex].Invoke();
			}

			lActionsOnInitialized.Clear();
		}
	}
}
