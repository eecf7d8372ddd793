/*
 * Draws one encounter node on the story path: its number, an icon sprite for progress, a locked
 * overlay and a connector to the next node. Set Unlocked before SetObjectives, because a locked
 * node always gets the normal sprite and a blank number.
 */
using System;
using Lorrorio.UI;
using MTGPQ.Data;
using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Model;
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Events;
using MTGPQ.Context;

namespace MTGPQ.View
{
    public class UGUIEncounterNodeView : MonoBehaviour
    {
        [SerializeField]
        private Text _nodeIndex;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private GameObject _lockedRoot;

        [SerializeField]
        private GameObject _connector;

        [Header("Sprites")]
        [SerializeField]
        private Sprite _normalSprite;

        [SerializeField]
        private Sprite _startedSprite;

        [SerializeField]
        private Sprite _completedSprite;

        private bool _unlocked;

        public Image Icon { get { return _icon; } }

        /// <summary>
        /// The setter also shows or hides the locked overlay, so the flag and the visuals stay in
        /// step.
        /// </summary>
        public bool Unlocked
        {
            get { return _unlocked; }
            set
            {
                _unlocked = value;
                _lockedRoot.SetActive(!_unlocked);
            }
        }

        public void SetEncounterData(string name, int index, bool last = false)
        {
            gameObject.name = name;

            // The "0" format writes the index as a whole number. The connector is hidden on the
            // last node.
            _nodeIndex.text = index.ToString("0");
            _connector.SetActive(!last);
        }

        /// <summary>
        /// Defines the Sprite based on the progress on the story mode
        /// </summary>
        /// <param name="objectives">List of objectives from the encounter</param>
        public void SetObjectives(List<EncounterObjective> objectives)
        {
            if(!_unlocked)
            {
                _icon.sprite = _normalSprite;
                // Clears the number that SetEncounterData wrote, so locked nodes show no index.
                _nodeIndex.text = "";
                return;
            }
            int objectiveIndex = 0;
            // Counts completed objectives; a null list counts as zero.
            for(int i = 0; objectives != null && i < objectives.Count; i++)
            {
                if (objectives[i].Completed) objectiveIndex++;
            }

            // Example with 3 objectives: 0 completed gives the normal sprite, 1 or 2 the started
            // sprite, 3 the completed sprite.
            if (objectives != null && objectives.Count > 0)
            {
                if (objectiveIndex > 0)
                {
                    if (objectiveIndex == objectives.Count)
                    {
                        _icon.sprite = _completedSprite;
                    }
                    else
                    {
                        _icon.sprite = _startedSprite;
                    }
                }
                else
                {
                    _icon.sprite = _normalSprite;
                }
            }
            else
            {
                // An unlocked node with no objectives, or a null list, counts as completed.
                _icon.sprite = _completedSprite;
            }
        }
    }
}
