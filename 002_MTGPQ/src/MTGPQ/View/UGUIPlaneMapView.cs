/*
 * Displays one plane's encounters as a selectable list over the plane's background, and forwards a
 * chosen encounter to the story mode dispatcher given to Show. Show and Hide must alternate,
 * because Show adds the OnItemSelected listener and Hide removes it.
 */
using Lorrorio.Core.Extensions;
using Lorrorio.UI;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Plane = MTGPQ.Model.Plane;

namespace MTGPQ.View
{
    public class UGUIPlaneMapView : MonoBehaviour
    {
        [SerializeField]
        private RawImage _image = null;

        [SerializeField]
        private UISelectionList _encounterList = null;

        [SerializeField]
        private Transform _infoRoot = null;
        public Transform InfoRoot { get { return _infoRoot; } }

        public UISelectionList EncounterList{ get { return _encounterList; }}

        private IStoryModeEventDispatcher _eventDispatcher = null;
        private Encounter _selected = null;

        public void Hide()
        {
            _encounterList.OnItemSelected.RemoveListener(OnEncounterSelected);
            _encounterList.Hide();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Clears _infoRoot, fills the list, and requests the background art if a name is set. It
        /// then sets up each node.
        /// </summary>
        public void Show(IStoryModeEventDispatcher dispatcher, Plane plane)
        {
            _infoRoot.DestroyAllChildren();

            List<Encounter> encounters = plane.GetEncounters();
            gameObject.SetActive(true);
            _eventDispatcher = dispatcher;
            _encounterList.Replace(encounters);

            if(!string.IsNullOrEmpty(plane.Background) && _image != null)
            {
                ArtManager.RequestRawImageSprite(plane.Background, _image, Constants.kBackgroundSubPath + plane.Background, null);
            }

            //Add info to encounter list items
            List<UISelectionListItem> itemList = _encounterList.GetItems();
            // Assumes GetItems returns one item per encounter, in the same order, each with a
            // UGUIEncounterNodeView. For 3 encounters the nodes get numbers 1, 2 and 3, and only
            // the third is marked last.
            for(int i = 0; i < encounters.Count; ++i)
            {
                UGUIEncounterNodeView nodeItem = itemList[i].GetComponent<UGUIEncounterNodeView>();
                nodeItem.Unlocked = encounters[i].Unlocked;

                bool isLastOne = ((i + 1) == encounters.Count);
                nodeItem.SetEncounterData(encounters[i].Data.Id, i + 1, isLastOne);
                nodeItem.SetObjectives(encounters[i].GetObjectives());
            }

            _encounterList.OnItemSelected.AddListener(OnEncounterSelected);
        }

        /// <summary>
        /// Selections whose payload is not an Encounter are ignored.
        /// </summary>
        private void OnEncounterSelected(object obj)
        {
            if(obj is Encounter)
            {
                Encounter e = (Encounter)obj;
                _eventDispatcher.OnSelectEncounterEvent.Invoke(e);
            }
        }

        public UISnapScrollList GetEncounterSnapScroll()
        {
            return _encounterList.GetComponent<UISnapScrollList>();
        }
    }
}
