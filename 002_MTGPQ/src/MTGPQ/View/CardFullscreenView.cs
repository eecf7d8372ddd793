/*
 * Drives a fullscreen card panel that shows a name, a description and a variable set of buttons.
 * Callers fill the text with SetName and SetDescription and add buttons through AddButton, which
 * clones the prefab under the button root and records each clone. SetVisibilty destroys every
 * recorded button before showing or hiding, so buttons must be added after it is called. OnDismiss
 * forwards to the dispatcher's dismiss event, so dispatcher must be set first.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Events;
using UnityEngine.Events;
using UnityEngine.UI;
using MTGPQ.Model;

namespace MTGPQ.View
{
    using UnityEngine;

    public class CardFullscreenView : MonoBehaviour
    {
        public IFullscreenEventDispatcher dispatcher { get; set; }

        [SerializeField]
        UnityEngine.UI.Text _name;

        [SerializeField]
        Text _description;

        [SerializeField]
        private Transform _buttonRoot;

        [SerializeField]
        private GameObject _buttonPrefab;

        private AnchorToScreen _anchor;

        List<GameObject> buttons = new List<GameObject>();

        public void Awake()
        {
        }

        public void SetName(String name)
        {
            _name.text = name;
        }

        public void SetDescription(String description)
        {
            _description.text = description;
        }

        public void SetVisibilty(bool visible)
        {
            // Clearing here means buttons added before a visibility change are gone afterwards.
            CleanButton();
            gameObject.SetActive(visible);
        }

        private void OnCreatureSelected(object data)
        {
            // The payload must be a Creature; anything else throws InvalidCastException.
            Creature creature = (Creature)data;
            
            _name.text = creature.Card.Data.Title;
            _description.text = DescriptionGenerator.GetDescription(creature.Card);
        }

        public void AddButton(String buttonText, UnityAction buttonClickDelegate)
        {
            var buttonGO = Instantiate(_buttonPrefab);
            // Passing false keeps the prefab's local layout instead of its world position.
            buttonGO.transform.SetParent(_buttonRoot, false);

            Button button = buttonGO.GetComponent<Button>();

            // The first Text found in the clone or its children is used as the label.
            var buttonTextGO = buttonGO.GetComponentInChildren<Text>();
            buttonTextGO.text = buttonText;

            button.onClick.AddListener(buttonClickDelegate);

            buttons.Add(buttonGO);
        }

        public void OnDismiss()
        {
            // Throws NullReferenceException if dispatcher was never assigned.
            dispatcher.OnDismissFullscreenEvent.Invoke();
        }

        private void CleanButton()
        {
            foreach(var btnInstance in buttons)
            {
                Destroy(btnInstance);
            }

            // Destroy is deferred to the end of the frame; clearing the list still drops the
            // references now.
            buttons.Clear();
        }
    }
}
