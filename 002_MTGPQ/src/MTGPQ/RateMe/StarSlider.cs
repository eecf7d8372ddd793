/*
 * Holds the current star count, draws it as an image fill and broadcasts every selection through
 * OnSelectStar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.RateMe
{
    public class StarSlider : MonoBehaviour
    {
        [SerializeField]
        private Image _imageToFill;
        [SerializeField]
        private float _stepSize;
        [SerializeField]
        private int _startingIndex;

        private int _currentIndex;

        public OnSelectStarEvent OnSelectStar = new OnSelectStarEvent();
        public int CurrentIndex => _currentIndex;

        private void Start()
        {
            SelectStar(_startingIndex);
        }

        public void SelectStar(int index)
        {
            _currentIndex = index;
            // The fill is the index times the step, clamped to 0..1. With a step of 0.2, index 3
            // fills 0.6 and index 7 stops at 1.
            _imageToFill.fillAmount = Mathf.Clamp01(index * _stepSize);
            OnSelectStar.Invoke(index);
        }
    }
}
