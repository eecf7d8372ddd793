/*
 * Reuses List<T> instances through one static queue per element type. GetList dequeues a list, or
 * allocates one when the queue is empty; Release and ReleaseList clear a list and queue it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static class ListPoolExtensions
{
	public static void Release<T>( this List<T> list )
	{
		ListPool<T>.ReleaseList( list );
	}
}

public static class ListPool<T>
{
	// Object pool to avoid allocations.
	private static readonly Queue<List<T>> Pool = new Queue<List<T>>();

	public static void Populate( int listCount )
	{
		// Tops the pool up to listCount and never removes lists.
		while ( Pool.Count < listCount )
		{
			Pool.Enqueue( new List<T>() );
		}
	}

	public static void ReleaseList( List<T> list )
	{
		list.Clear();
		Pool.Enqueue( list );
	}

	public static List<T> GetList()
	{
		var list = Pool.Count > 0 ? Pool.Dequeue() : new List<T>();
		return list;
	}

	public static void ClearPool()
	{
		Pool.Clear();
	}
}
