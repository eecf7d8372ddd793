/*
 * Declares the callback signature that receives one sampled frames-per-second value.
 */
namespace Lorrorio.Unity.Debugger
{
	using UnityEngine;
	using UnityEngine.UI;

	using System;
	#region Samples
	#region Delegate
	public delegate void SampleDelegate( float fps );
	#endregion
	#endregion
}
