/*
 * Shows the player's level and earned experience and animates an experience slider.
 * DoAnimateExperienceGain is a coroutine meant for StartCoroutine.
 */
using System;
using System.Collections;
using Lorrorio;
using Lorrorio.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class ExperienceView : MonoBehaviour
    {
        [SerializeField]
        Text _levelLabel;

        [SerializeField]
        Text _experienceEarnedLabel;

        [SerializeField]
        Slider _experienceSlider;

        public void SetLevel(int level)
        {
            // The localized string's {0} placeholder receives the level number.
            _levelLabel.text = string.Format(Localization.GetString("General_Level"), level);
        }

        public void SetEarnedExperienceVisible(bool visible)
        {
            _experienceEarnedLabel.enabled = visible;
        }

        public void SetExperienceEarned(int experience)
        {
            _experienceEarnedLabel.text = String.Format("{0} XP Earned", experience);
        }

        public IEnumerator DoAnimateExperienceGain(int experience)
        {
            _experienceSlider.value = 0.1f;

            float duration = 1.0f;
            float time = 0.0f;

            // With duration 1, time 0.25 gives t 0.25; the eased value maps into the 0.1 to 0.6
            // slider range.
            while (time < duration)
            {
                time += Time.deltaTime;

                // On the last frame time can pass duration, so t may slightly exceed 1.
                float t = time / duration;

                var function = Interpolate.Ease(Interpolate.EaseType.EaseInOutQuad);

                float result = function(t);

                _experienceSlider.value = Mathf.Lerp(0.1f, 0.6f, result);

                // Yielding 0 resumes the loop on the next frame.
                yield return 0;
            }

            // Snaps to the exact end value after the loop exits.
            _experienceSlider.value = 0.6f;
        }

        public IEnumerator DoAnimateLevelUp()
        {
            yield break;
        }
    }
}
