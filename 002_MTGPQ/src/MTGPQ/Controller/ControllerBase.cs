/*
 * Batches view refreshes: a forced UpdateView refreshes at once, otherwise it sets a flag that the
 * next Update consumes.
 */
using Lorrorio.Core;

namespace MTGPQ.Controller
{
	public abstract class ControllerBase : CoreMonoBehaviour
	{	
		private bool _updateView;
		private bool _animated = true;
		public bool Animated { get { return _animated; } set { _animated = value;} } 
		protected virtual void Update()
		{
			if (_updateView)
            {
				OnUpdateView();
				// Clearing after the call means several non-forced requests in one frame cause one
				// OnUpdateView.
				_updateView = false;
			}
		}

		public virtual void UpdateView(bool forced = false)
		{
			if(forced)
			{
				OnUpdateView();
			}
			else
			{
				_updateView = true;
			}
		}
		protected abstract void OnUpdateView();
	}
}
