/*
 * Plays the tier-up gauge for one mana colour. Start hides and empties all five gauges. SetColor
 * then shows one gauge and makes it current, and SetTierIndex sets its starting tier image. Both
 * SetTierIndex and Update use the current gauge, so SetColor must run first, because that gauge
 * starts out null. AnimateJauge starts a fill that Update runs from 0 to 1 over _jaugeAnimTime
 * seconds. At the end, Update spawns a blast effect, moves the tier image up by one and empties
 * the slider. OnClose sends the Exit event only when no fill is running.
 */
using MTGPQ.Data;
using MTGPQ.Events;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUITierUpView : MonoBehaviour
    {
        #region SerializeField
        [SerializeField]
        private TierUpEventDispatcher       _eventDispatcher = null;

        [SerializeField]
        private TierUpJaugeView             _redJauge = null;
        [SerializeField]
        private TierUpJaugeView             _blueJauge = null;
        [SerializeField]
        private TierUpJaugeView             _greenJauge = null;
        [SerializeField]
        private TierUpJaugeView             _blackJauge = null;
        [SerializeField]
        private TierUpJaugeView             _whiteJauge = null;

        [SerializeField]
        private RectTransform               _blastTierUpContainer = null;
        [SerializeField]
        private GameObject                  _blastTierUpPrefab = null;
        #endregion SerializeField

        #region Fields

        private bool                        _isAnimatingJauge = false;
        private TierUpJaugeView             _currentJauge = null;
        private float                       _currentLerpTime = 0.0f;

        /// <summary>
        /// Tier shown before the fill. It goes up by one each time a fill completes.
        /// </summary>
        private int                         _tierAtAnimBegin = 0;
        #endregion Fields

        #region Animations
        [SerializeField]
        private float                       _jaugeAnimTime = 2.0f;
        #endregion

        #region Methods

        public void Start()
        {
            _redJauge.gameObject.SetActive(false);
            _redJauge.SetSliderValue(0);

            _blueJauge.gameObject.SetActive(false);
            _blueJauge.SetSliderValue(0);

            _greenJauge.gameObject.SetActive(false);
            _greenJauge.SetSliderValue(0);

            _blackJauge.gameObject.SetActive(false);
            _blackJauge.SetSliderValue(0);

            _whiteJauge.gameObject.SetActive(false);
            _whiteJauge.SetSliderValue(0);
        }

        /// <summary>
        /// Defini la couleur de la jauge active.
        /// </summary>
        public void SetColor(ManaColor color)
        {
            // Only turns the chosen gauge on. A gauge shown by an earlier call stays active, and a
            // colour outside these five leaves the current gauge unchanged.
            switch (color)
            {
                case ManaColor.Red:
                    {
                        _redJauge.gameObject.SetActive(true);
                        _currentJauge = _redJauge;
                        break;
                    }
                case ManaColor.Blue:
                    {
                        _blueJauge.gameObject.SetActive(true);
                        _currentJauge = _blueJauge;
                        break;
                    }
                case ManaColor.Green:
                    {
                        _greenJauge.gameObject.SetActive(true);
                        _currentJauge = _greenJauge;
                        break;
                    }
                case ManaColor.Black:
                    {
                        _blackJauge.gameObject.SetActive(true);
                        _currentJauge = _blackJauge;
                        break;
                    }
                case ManaColor.White:
                    {      
                        _whiteJauge.gameObject.SetActive(true);
                        _currentJauge = _whiteJauge;
                        break;
                    }
            }
        }

        public void Update()
        {
            if(_isAnimatingJauge)
            {
                // Time adds up frame by frame from where the last fill stopped.
                _currentLerpTime += Time.deltaTime;
                if (_currentLerpTime > _jaugeAnimTime)
                {
                    // Clamped and stopped, so this end-of-fill branch runs once per fill.
                    _currentLerpTime = _jaugeAnimTime;
                    _isAnimatingJauge = false;

                    GameObject BlastTierUp = Instantiate(_blastTierUpPrefab);
                    // Passing false keeps the blast's local values, so the next line puts it at
                    // the container's local position in the same parent space.
                    BlastTierUp.transform.SetParent(_blastTierUpContainer.transform.parent,false);
                    BlastTierUp.transform.localPosition = _blastTierUpContainer.transform.localPosition;

                    // Pre-increment: a tier of 2 shows image 3 and stores 3.
                    _currentJauge.SetTierImage(_tierAtAnimBegin += 1);
                    _currentJauge.SetSliderValue(0.0f);
                }
                else
                {
                    // For example, with 0.5 s elapsed out of 2 s, t is 0.25. Lerp from 0 to 1
                    // gives back t, so the slider is set to 0.25.
                    float t = (float)_currentLerpTime / (float)_jaugeAnimTime;
                    float result = Mathf.Lerp(0.0f, 1.0f, t);
                    _currentJauge.SetSliderValue(result);
                }
            }
        }

        public void SetTierIndex(int index)
        {
            _tierAtAnimBegin = index;
            _currentJauge.SetTierImage(index);
        }

        public void AnimateJauge()
        {
            _isAnimatingJauge = true;
        }

        #endregion Methods

        #region Callback

        public void OnClose()
        {
            // While the gauge is filling, close requests are ignored and no Exit event is sent.
            if (!_isAnimatingJauge)
            {
                _eventDispatcher.TriggerEvent(TierUpEvent.Exit);
            }
        }
        #endregion
    }
}
