/*
 * Stacks one child view per message in a list and rotates through them. Each turn brings one child
 * to the front and copies its title, text and up to two call-to-action buttons into fields shared
 * by all messages. AddMessage creates the children from a prefab. LoadContent and UnloadContent
 * forward to every child in the list. Start launches CycleMessages, which loops for the widget's
 * lifetime and advances every _delayBetweenCycle seconds. It reads _children.Count on each pass,
 * so messages added later join the rotation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core.Generic;
using Lorrorio.Localization;
using Lorrorio.Tween;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class ActivityLogWidgetMultipleMessageView: ActivityLogWidgetViewBase
    {	
        [SerializeField] private RectTransform _list;
        [SerializeField] private TweenGroup _cycleTweenIn;
        [SerializeField, ShowName] TweenGroup _cycleTweenOut;
        [SerializeField] private GameObject _childPrefab;

        [SerializeField] private Text _title;
        [SerializeField] private Text _message;
        [SerializeField] private Button _callToAction1;
        [SerializeField] private Button _callToAction2;

        [SerializeField]private Text _callToAction1Text;
        [SerializeField]private Text _callToAction2Text;

        [SerializeField] private float _delayBetweenCycle = 2f;
        
		/// <summary>
		/// Children are kept in the order of the AddMessage calls, and the cycle walks them by
		/// index.
		/// </summary>
		List<ActivityLogWidgetMultipleMessageChild> _children = new List<ActivityLogWidgetMultipleMessageChild> ();

        public void AddMessage(ActivityLogMessageData messageData)
        {
            // A new child's content is loaded only when this view's LoadContent runs.
            GameObject newObject = GameObject.Instantiate(_childPrefab);
            ActivityLogWidgetMultipleMessageChild child = newObject.GetComponent<ActivityLogWidgetMultipleMessageChild>();
            child.SetData(messageData);
            _children.Add(child);
            // Passing false lets the child take its layout from the list rather than keep its
            // prefab world position.
            newObject.transform.SetParent(_list, false);
        }
        
        void Start()
        {
            StartCoroutine(CycleMessages());
        }

        public override void LoadContent()
        {
            base.LoadContent();

            foreach (ActivityLogWidgetMultipleMessageChild child in _children)
            {
                child.LoadContent();
            }
        }

        public override void UnloadContent()
        {
            base.UnloadContent();

            foreach (ActivityLogWidgetMultipleMessageChild child in _children)
            {
                child.UnloadContent();
            }
        }

        /// <summary>
        /// Each call-to-action callback is built from its data alone, with empty strings, null and
        /// ReferralType.None for the other arguments.
        /// </summary>
        void RefreshData(ActivityLogMessageData messageData)
        {
            _title.text = messageData.Title;
            _message.text = messageData.Message;
            SetCallToAction(_callToAction1, _callToAction1Text, messageData.CallToAction1, ActivityLogWidgetFactory.Instance.CreateCallToActionCallback(
                messageData.CallToAction1, string.Empty, string.Empty, null, ReferralType.None));
            SetCallToAction(_callToAction2, _callToAction2Text, messageData.CallToAction2, ActivityLogWidgetFactory.Instance.CreateCallToActionCallback(
                messageData.CallToAction2, string.Empty, string.Empty, null, ReferralType.None));
        }

        /// <summary>
        /// The button is hidden when data is null or its type is None. Its listeners are still
        /// replaced, so a hidden button holds only the new action, or none.
        /// </summary>
        public void SetCallToAction(Button button, Text text, CallToActionData data, UnityAction action)
        {
            if (data == null || data.Type == CallToActionType.None)
            {
                button.gameObject.SetActive(false);
            }
            else
            {
                button.gameObject.SetActive(true);

                if (text != null)
                {
                    if (data.TextLocalizationMap != null)
                    {
                        // The label uses the entry for the current locale, then falls back to the
                        // map's first entry. With no map it uses plain Text, and with neither the
                        // label keeps its previous value.
                        string locale = Localization.GetLocale();
                        if (data.TextLocalizationMap.ContainsKey(locale))
                        {
                            text.text = data.TextLocalizationMap[locale];
                        }
                        else
                        {
                            text.text = data.TextLocalizationMap.First().Value;
                        }
                    }
                    else if(data.Text != null)
                    {
                        text.text = data.Text;
                    }
                }
            }

            // Clearing the listeners first keeps actions from earlier messages from piling up on
            // the same button as messages cycle.
            button.onClick.RemoveAllListeners();
            if (action != null)
            {
                button.onClick.AddListener(action);
            }
        }

        IEnumerator CycleMessages()
        {
            // The index is incremented before use, so with three children the order is 1, 2, 0, 1
            // and so on. With one child it wraps straight to 0.
            int index = 0;
            while (true)
            {
                index++;
                if (index >= _children.Count)
                {
                    index = 0;
                }
            
                ActivityLogWidgetMultipleMessageChild view = _children[index];
                // The background is reset to opaque white before the child is shown.
                view.Background.color = new Color(1f, 1f, 1f, 1f);
                
                // Moving the child to the last sibling draws it on top of the other children in
                // the list.
                view.transform.SetAsLastSibling();
            
                RefreshData(view.MessageData);
				yield return new WaitForSeconds(_delayBetweenCycle);
            }
         

        }
   }
}
