using System.Collections;
using Lorrorio.Unity.Flow;
using UnityEngine;

namespace Lorrorio.Unity.PresentationManager
{
	/// <summary>
	/// Hosts a presentation: its child objects are the presentation's states. A host given a start path runs it from Start.
	/// </summary>
	public class PresentationHostComponent : MonoBehaviour, IPresentationHost
	{
		[SerializeField]
		private string[] _startPath = new string[0];

		private Presentation _presentation;
		private IHost _parentHost;

		public Presentation Presentation
		{
			get
			{
				if (_presentation == null)
				{
					_presentation = new Presentation(this);
				}
				return _presentation;
			}
		}

		public UnityEngine.Object Asset { get { return null; } }

		private void Start()
		{
			if (_startPath.Length > 0)
			{
				StartRootCoroutine(Presentation.Run(_startPath, null));
			}
		}

		public Coroutine StartRootCoroutine(IEnumerator task)
		{
			return StartCoroutine(task);
		}

		public void StopRootCoroutine(IEnumerator task)
		{
			StopCoroutine(task);
		}

		public void SetParentHost<T>(T host) where T : IHost
		{
			_parentHost = host;
		}

		public T GetRootHost<T>() where T : class, IHost
		{
			return _parentHost != null ? _parentHost.GetRootHost<T>() : this as T;
		}
	}
}
