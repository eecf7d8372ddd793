/*
 * Starts coroutines on the shared CoroutineHelper instance and keeps their handles, so a caller
 * can yield Wait until every started one has finished.
 */
using Lorrorio.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoreTaskGroup
{
	List<Coroutine> _tasks;

	public CoreTaskGroup()
	{
		_tasks = new List<Coroutine>();
	}

	public void AddTask( IEnumerator enumerator )
	{
		AddTask(CoreTask.Wrap(enumerator));
	}

    public void AddTask(CoreTask task)
    {
        // A task whose Prime returns false is neither started nor tracked.
        if (task.Prime())
        {
            _tasks.Add(CoroutineHelper.Instance.StartCoroutine(task));
        }
    }

	public bool ShouldWait()
	{
		return _tasks.Count > 0;
	}

	public IEnumerator Wait()
	{
		while (_tasks.Count > 0)
		{
			yield return _tasks[_tasks.Count - 1];
			_tasks.RemoveAt(_tasks.Count - 1);
		}
	}
}
