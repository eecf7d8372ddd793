/*
 * Base for activity-log widgets. The root object starts hidden in Awake and is shown or hidden by
 * LoadContent and UnloadContent, which also keep IsContentLoaded in step. It also holds an entity
 * and an untyped data object for callers, and plays optional fade tween groups.
 */
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;
using Lorrorio.Tween;

namespace MTGPQ.View
{
	public abstract class ActivityLogWidgetViewBase : MonoBehaviour
	{
		[SerializeField]
		private GameObject _root;

		[SerializeField]
		protected TweenGroup _fadeInTween;

		[SerializeField]
		protected TweenGroup _fadeOutTween;

		protected MTGPQ.Data.Entity _entity;

		public RectTransform FitWidthReference { get; set; }
		public Entity Entity{ get { return _entity; } }
		protected bool _isContentLoaded;
		public bool IsContentLoaded { get { return _isContentLoaded; } }
		
		protected object m_pData;

		/// <summary>
		/// Overrides should call this base method, or the root stays visible before content loads.
		/// </summary>
		public virtual void Awake()
		{
			_root.SetActive(false);
		}

		public virtual void LoadContent()
		{
			_root.SetActive(true);
			_isContentLoaded = true;

			// The width is copied only when a reference is set and this object has a
			// LayoutElement.
			if (FitWidthReference != null)
			{
				var groupLayout = GetComponent<LayoutElement>();
				if (groupLayout != null)
				{
					groupLayout.minWidth = FitWidthReference.GetWidth();
				}
			}
		}

		public virtual void UnloadContent()
		{
			_root.SetActive(false);
			_isContentLoaded = false;
		}
		
		public void SetEntity(Entity entity)
		{
			_entity = entity;
		}

		public void FadeIn()
		{
			if (_fadeInTween != null)
			{
				_fadeInTween.PlayGroup();
			}
		}

		public void FadeOut()
		{
			if (_fadeOutTween != null)
			{
				_fadeOutTween.PlayGroup();
			}
		}
		

		public void SetData(object pData)
		{
			m_pData = pData;
		}

		/// <summary>
		/// Returns whatever SetData stored, or null if it was never called; callers cast it back.
		/// </summary>
		public object GetData()
		{
			return m_pData;
		}
	}
}
