/*
 * Turns press/release and toggle input into select, unselect and hold events that carry the item's
 * data object, first playing a tween group if one is set. OnPress must run before OnRelease,
 * because the release measures unscaled time since the stored press time: under m_fHoldMinTime
 * counts as a select, otherwise as a hold. OnValueChanged sends true to select and false to
 * unselect.
 */
using Lorrorio.Tween;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.UI
{
    public class SelectEvent : UnityEvent<object> { }
    
    public class UISelectItem : MonoBehaviour
    {
        /// <summary>
        /// Tap/hold cutoff in seconds: a press at 3.0 and release at 3.6 gives 0.6, which is not
        /// below 0.5, so a hold fires.
        /// </summary>
        [SerializeField] float m_fHoldMinTime = 0.5f;
        
        [SerializeField, ShowName] TweenGroup _selectTween;
        [SerializeField, ShowName] TweenGroup _unselectTween;
        
        SelectEvent _onSelect        = new SelectEvent();
        SelectEvent _onUnselect      = new SelectEvent();
        SelectEvent _onSelectHold    = new SelectEvent();
    
        /// <summary>
        /// Written only by OnPress.
        /// </summary>
        float m_fHoldStartTime;

        public SelectEvent     onSelect     => _onSelect;
        public SelectEvent     onUnselect   => _onUnselect;
        public SelectEvent     onSelectHold => _onSelectHold;
    
        public object          data      { get; set; }
    
        public void OnPress()
        {
            // Unscaled time keeps hold detection working while Time.timeScale is zero or slowed.
            m_fHoldStartTime = Time.unscaledTime;
        }
    
        public void OnRelease()
        {
            float fHoldTime = Time.unscaledTime;
            if(fHoldTime - m_fHoldStartTime < m_fHoldMinTime)
            {
                // The tween is skipped on an inactive object, but the select event still fires.
                if( _selectTween != null && gameObject.activeInHierarchy )
                {
                    _selectTween.PlayGroup();
                }
                _onSelect.Invoke(data);
            }
            else
            {
                _onSelectHold.Invoke(data);
            }
        }

        public void OnValueChanged( bool state )
        {
            if(state)
            {
                if( _selectTween != null && gameObject.activeInHierarchy )
                {
                    _selectTween.PlayGroup();
                }
                _onSelect.Invoke(data);
            }
            else
            {
                if( _unselectTween != null && gameObject.activeInHierarchy )
                {
                    _unselectTween.PlayGroup();
                }
                _onUnselect.Invoke(data);
            }
        }

    }
}
