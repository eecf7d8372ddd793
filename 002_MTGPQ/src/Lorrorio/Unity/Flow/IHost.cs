/*
 * Host contract that provides a Unity asset, accepts a parent host, and looks up a root host of a
 * given type.
 */
using System;
using UnityEngine; 

namespace Lorrorio.Unity.Flow
{
	public interface IHost
	{
		UnityEngine.Object Asset { get; }
        void SetParentHost<T>(T host) where T : IHost;
        T GetRootHost<T>() where T : class, IHost;
    }
}
