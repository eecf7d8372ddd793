/*
 * Wraps two optional tween groups in coroutines that callers can yield on, so code that disables a
 * view waits for its fade to finish.
 */
using System.Collections;
using Lorrorio.Tween;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View {

    public class UGUIDisableView : MonoBehaviour {
        [SerializeField, ShowName]
        private TweenGroup fadeOutTween;
        [SerializeField, ShowName]
        private TweenGroup fadeInTween;

        /// <summary>
        /// Ends at once, with nothing played, if no tween is assigned or this object is inactive.
        /// </summary>
        public IEnumerator DoFadeOutDisable() {
            if (null != fadeOutTween && gameObject.activeSelf) {
                yield return StartCoroutine(fadeOutTween.PlayAndWait());
            }
        }

        public IEnumerator DoFadeInDisable() {
            if (null != fadeInTween && gameObject.activeSelf) {
                yield return StartCoroutine(fadeInTween.PlayAndWait());
            }
        }
    }
}
