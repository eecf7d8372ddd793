/*
 * Shows short turn and game-event messages as popups, then removes them after a wait. Each
 * coroutine asks UGUIViewFactory for a popup and fills its main text and subtext. It fires the
 * popup's Animator only when one is attached, then yields on CoroutineUtility.WaitForUserInput
 * before destroying the popup's GameObject. Callers must run these methods as coroutines, because
 * the popup is removed only after the yield completes.
 */
using UnityEngine;
using System.Collections;
using MTGPQ.Model;
using Lorrorio.Core;
using UnityEngine.Events;
using UnityEngine.UI;
using Lorrorio.Localization;

namespace MTGPQ.View
{
    public class UGUIPlayerView : MonoBehaviour
    {
        /// <summary>
        /// Picks at most one countdown subtext, checked in the order enrage, supercharge,
        /// legendary. For example, turnsToEnrage 0 and turnsToSupercharge 2 shows only the
        /// supercharge countdown. The hand-full line is added on a new line after the chosen
        /// countdown, or shown alone when no countdown is positive.
        /// </summary>
        public IEnumerator DoAnimateBeginTurn(string text, int style, bool showHandIsFullText = false, int turnsToEnrage = 0, int turnsToSupercharge = 0, int turnsToLegendary = 0)
        {
            GameSFXFactory.Instance.PlayTurn();
            var popup = UGUIViewFactory.Instance.CreatePopupMessageView();
            // The text parameter is a localization key that is looked up here, not text to display
            // as given.
            popup.SetText(Localization.GetString(text));
            if (turnsToEnrage > 0)
            {
                // The localized string must hold a {0} placeholder for the turn count.
                string toEnrageMessage = string.Format(Localization.GetString("GameScene_PopupMessage_TurnsToEnrage"), turnsToEnrage);
                if (showHandIsFullText)
                {
                    toEnrageMessage += "\n" + Localization.GetString("GameScene_PopupMessage_HandFull");
                }
                popup.SetSubText(toEnrageMessage);
            }
            else if (turnsToSupercharge > 0)
            {
                string toSuperMessage = string.Format(Localization.GetString("GameScene_PopupMessage_TurnsToSupercharge"), turnsToSupercharge);
                if (showHandIsFullText)
                {
                    toSuperMessage += "\n" + Localization.GetString("GameScene_PopupMessage_HandFull");
                }
                popup.SetSubText(toSuperMessage);
            }
            else if (turnsToLegendary > 0)
            {
                string toLegendaryMessage = string.Format(Localization.GetString("GameScene_PopupMessage_TurnstoLegendary"), turnsToLegendary);
                if (showHandIsFullText)
                {
                    toLegendaryMessage += "\n" + Localization.GetString("GameScene_PopupMessage_HandFull");
                }
                popup.SetSubText(toLegendaryMessage);
            }
            else if (showHandIsFullText)
            {
                popup.SetSubText(Localization.GetString("GameScene_PopupMessage_HandFull"));
            }
            else
            {
                popup.SetSubText("");
            }

            var animator = popup.GetComponent<Animator>();
            if (null != animator)
            {
                // The style value selects the animation variant through the TurnSwitch integer. It
                // is set before the Play trigger so the transition can read it.
                animator.SetInteger("TurnSwitch", style);
                animator.SetTrigger("Play");
            }
            // This wait passes 1.25f, where the other popups pass 1f to the same call.
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0, 1.25f));
            // If the coroutine is stopped before the wait ends, this line never runs and the popup
            // stays in the scene.
            GameObject.Destroy(popup.gameObject);
        }

        public IEnumerator DoAnimateEnterPhase(Phase phase)
        {
            var popup = UGUIViewFactory.Instance.CreatePopupMessageView();
            // The label is built from the enum value's ToString name, so a value named X would
            // show "X phase".
            popup.SetText(string.Format("{0} phase", phase.ToString()));
            popup.SetSubText("");

            var animator = popup.GetComponent<Animator>();
            if (null != animator)
            {
                animator.SetTrigger("Play");
            }
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0, 1f));
            GameObject.Destroy(popup.gameObject);
        }

        public IEnumerator DoAnimateSwapsRemaining(int amount)
        {
            var popup = UGUIViewFactory.Instance.CreatePopupMessageView();
            // The plural key is used only when amount is greater than 1, so 1, 0 and negative
            // counts all use the singular key. For example, 3 shows "3" followed by the plural
            // text.
            popup.SetText(string.Format("{0} {1}", amount, amount > 1 ? Localization.GetString("GameScene_PopupMessage_ExtraSwaps") : Localization.GetString("GameScene_PopupMessage_ExtraSwap")));
            popup.SetSubText("");

            var animator = popup.GetComponent<Animator>();
            if (null != animator)
            {
                animator.SetTrigger("Play");
            }
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0, 1f));
            GameObject.Destroy(popup.gameObject);
        }

        public IEnumerator DoAnimateExtraSwap()
        {
            var popup = UGUIViewFactory.Instance.CreatePopupMessageView();
            // This label and "fizzle" are literal strings shown as given, with no localization
            // lookup.
            popup.SetText("extra swap");
            popup.SetSubText("");

            var animator = popup.GetComponent<Animator>();
            if (null != animator)
            {
                animator.SetTrigger("Play");
            }
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0, 1f));
            GameObject.Destroy(popup.gameObject);
        }

        public IEnumerator DoAnimateFizzle()
        {
            var popup = UGUIViewFactory.Instance.CreatePopupMessageView();
            popup.SetText("fizzle");
            popup.SetSubText("");

            var animator = popup.GetComponent<Animator>();
            if (null != animator)
            {
                animator.SetTrigger("Play");
            }
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0, 1f));
            GameObject.Destroy(popup.gameObject);
        }

        public IEnumerator DoAnimateNoMoreMove()
        {
            var popup = UGUIViewFactory.Instance.CreatePopupMessageView();
            popup.SetText(Localization.GetString("GameScene_PopupMessage_NoMoreMoves"));
            popup.SetSubText("");

            var animator = popup.GetComponent<Animator>();
            if (null != animator)
            {
                animator.SetTrigger("Play");
            }
            yield return StartCoroutine(CoroutineUtility.WaitForUserInput(0, 1f));
            GameObject.Destroy(popup.gameObject);
        }
    }
}
