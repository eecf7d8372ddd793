/*
 * Shows a popup that lists encounters as clickable nodes, lets the player pick one and passes that
 * encounter to a confirm callback. SetNodeOptions builds one node view per encounter through the
 * event UI factory and fills in planeswalker art, name, mana colour and objective progress. A node
 * can only be chosen once a confirm callback is set and SetAllowSelect(true) has been called.
 * OnClickConfirm then hands the stored encounter to the callback and closes the popup. Clear runs
 * in Awake and OnDisable, so texts, callbacks and selection must be set again each time the popup
 * is enabled.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using Solmevio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class EventDuelDecksTeamPopupView : AutoReferenceMonoBehaviour
    {
        [Header("EventDuelDecksSelectTeamView")] [SerializeField]
        protected TextMeshProUGUI m_textTitle = null;
        [SerializeField] protected TextMeshProUGUI m_textDescription = null;
        [SerializeField] protected TextMeshProUGUI m_textBottom = null;
        [SerializeField] protected TextMeshProUGUI m_textButtonConfirm = null;
        [SerializeField] protected TextMeshProUGUI m_textButtonCancel = null;
        [SerializeField] protected Button m_buttonCancel = null;
        [SerializeField] protected Transform m_tOptionParent = null;

        /// <summary>
        /// Receives the chosen encounter on confirm; while it is null, node buttons stay
        /// non-interactable and clicks are ignored.
        /// </summary>
        private Action<MTGPQ.Model.Encounter> m_delOnConfirm = null;
        /// <summary>
        /// When set, it replaces the default close behaviour of deactivating this GameObject.
        /// </summary>
        private Action                    m_delOnClose   = null;
        /// <summary>
        /// Called every frame from Update with this view, so a caller can drive the popup while it
        /// is open.
        /// </summary>
        private Action<EventDuelDecksTeamPopupView> m_delOnUpdate = null;

        /// <summary>
        /// The encounter handed to the confirm callback; stays null until a node is clicked or
        /// SetStaticSelection is given an encounter.
        /// </summary>
        private Encounter m_pSelectedOption          = null;
        private Vector3   m_vOptionParentInitialPosition = Vector3.zero;

        /// <summary>
        /// Node views built by SetNodeOptions; they are destroyed and rebuilt on each call to it,
        /// but Clear leaves them in place.
        /// </summary>
        private readonly List<FightingNodesView> m_lPlaneswalkerViews = new List<FightingNodesView>();

        private bool m_bAllowSelect = false;

        #region Unity Methods

        protected void Awake()
        {
            if( m_tOptionParent != null )
            {
                // Stored so SetOptionsCenter(false) can put the option parent back at its position
                // in the layout.
                m_vOptionParentInitialPosition = m_tOptionParent.localPosition;
            }

            Clear();
        }

        protected void Update()
        {
            if( m_delOnUpdate != null )
            {
                m_delOnUpdate( this );
            }
        }

        protected void OnDisable()
        {
            // Clearing on disable drops all callbacks, which also turns every existing node button
            // non-interactable through SetOnConfirm(null).
            Clear();
        }

        #endregion

        public void Clear()
        {
            m_pSelectedOption = null;

            SetOnConfirm( null );
            SetDescription( string.Empty );
            SetTitle( string.Empty );
            SetBottomText( string.Empty );
            SetOptionsCenter( false );
            SetCancelButtonVisible( true );
            SetAllowSelect( false );
            SetOnUpdate( null );
        }

        /// <summary>
        /// Replaces all node views with one per encounter, keeping list order. Call SetOnConfirm
        /// after this, because new buttons start non-interactable.
        /// </summary>
        public void SetNodeOptions( List<Encounter> lEncounters, bool bShowMissionProgress )
        {
            m_pSelectedOption = null;

            foreach( FightingNodesView pPlaneswalkerView in m_lPlaneswalkerViews )
            {
                // Unity destroys objects at the end of the frame, so the list is emptied right
                // away and only tracks the new views.
                Destroy( pPlaneswalkerView.gameObject );
            }

            m_lPlaneswalkerViews.Clear();

            for( int i = 0; i < lEncounters.Count; i++ )
            {
                Encounter pEncounter = lEncounters[ i ];

                var goNode = SingletonBehaviour<EventUIFactory>.Instance.CreateDuelDecksNodeView();
                FightingNodesView view = goNode.GetComponent<FightingNodesView>();
                // Passing false keeps the node's local layout rather than its world position under
                // the new parent.
                view.transform.SetParent( m_tOptionParent, false );
                view.transform.localScale = Vector3.one;
                view.EncounterInfo = pEncounter;

                m_lPlaneswalkerViews.Add( view );

                if( view.ChargeCounter != null )
                {
                    view.ChargeCounter.SetActive( false );
                }
                if( view.ContentNotSelected != null )
                {
                    view.ContentNotSelected.SetActive( false );
                }

                // Art, name and mana colour are only applied when the encounter has a static
                // planeswalker rule; otherwise the node keeps its prefab defaults.
                var encounterSpecialRule = pEncounter.GetSpecialRuleByType( EncounterSpecialRulesType.StaticPlaneswalker );
                Planeswalker mainPlaneswalker = null;
                if( encounterSpecialRule != null )
                {
                    mainPlaneswalker = new Planeswalker( ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(encounterSpecialRule.Planeswalker.StaticId), encounterSpecialRule.Planeswalker, false );
                    ArtManager.RequestRawImageSprite( mainPlaneswalker.ArtMenu, view.Background, ArtManager.GetPlaneswalkerArtPath( mainPlaneswalker.Data.Series, mainPlaneswalker.ArtMenu ) );
                    if( view.TextName != null )
                    {
                        view.TextName.text = Localization.GetString( mainPlaneswalker.LocalizedName );
                        view.TextName.gameObject.SetActive( true );
                    }

                    Color cMana = ManaUtilities.GetCardColor( mainPlaneswalker.Data.Mana );
                    view.Radial.color = cMana;
                    // Fills the radial ring completely in the planeswalker's mana colour.
                    view.Radial.fillAmount = 1;

                    if (view.BackRadial != null)
                    {
                        view.BackRadial.color = cMana;
                    }
                }

                // In progress mode each node shows completed out of total objectives, for example
                // 2 of 3.
                if( bShowMissionProgress && view.CompletedObjectives != null )
                {
                    view.CompletedObjectives.gameObject.SetActive( true );

                    view.CompletedObjectives.SetTotal( pEncounter.ObjectiveCount );
                    view.CompletedObjectives.SetCompletedCount( pEncounter.CompletedObjectiveCount );
                }

                // Listeners are cleared so a reused button cannot carry an old callback.
                view.MainButton.onClick.RemoveAllListeners();
                view.MainButton.interactable = false;
                // In progress mode, and for locked encounters, no listener is added. SetOnConfirm
                // can still make such buttons interactable, but clicking them does nothing.
                if( !bShowMissionProgress && pEncounter.Unlocked )
                {
                    view.MainButton.onClick.AddListener( () => { SetSelectedOption( pEncounter ); } );
                }
            }
        }

        public void SetAllowSelect( bool bAllowSelect )
        {
            m_bAllowSelect = bAllowSelect;
        }
        
        /// <summary>
        /// Ignored unless a confirm callback exists and selection is allowed. Nodes are matched by
        /// encounter Id, so only the matching node shows its back radial.
        /// </summary>
        public void SetSelectedOption( Encounter pEncounter )
        {
            if( m_delOnConfirm == null )
            {
                return;
            }

            if( !m_bAllowSelect )
            {
                return;
            }

            m_pSelectedOption = pEncounter;

            foreach( FightingNodesView pPlaneswalkerView in m_lPlaneswalkerViews )
            {
                bool bOn = false;

                if( pPlaneswalkerView.EncounterInfo.Id == pEncounter.Id )
                {
                    bOn = true;
                }

                if( pPlaneswalkerView.BackRadial != null )
                {
                    pPlaneswalkerView.BackRadial.gameObject.SetActive( bOn );
                }
            }
        }

        /// <summary>
        /// Shows the arrow on the matching node without hiding arrows already shown on other nodes.
        /// </summary>
        public void SetStaticSelection( Encounter pEncounter )
        {
            if (pEncounter != null)
            {
                m_pSelectedOption = pEncounter;

                foreach (FightingNodesView pPlaneswalkerView in m_lPlaneswalkerViews)
                {
                    if (pPlaneswalkerView.EncounterInfo.Id == pEncounter.Id)
                    {
                        if (pPlaneswalkerView.ContentArrowView != null)
                        {
                            pPlaneswalkerView.ContentArrowView.gameObject.SetActive(true);
                        }
                    }
                }
            }
            else
            {
                // With a null encounter, the arrow appears on every unlocked node and the current
                // selection is left unchanged.
                foreach (FightingNodesView pPlaneswalkerView in m_lPlaneswalkerViews)
                {
                    if (pPlaneswalkerView.EncounterInfo.Unlocked)
                    {
                        if (pPlaneswalkerView.ContentArrowView != null)
                        {
                            pPlaneswalkerView.ContentArrowView.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets interactability on the node views that exist now, so node views created later by
        /// SetNodeOptions need another call.
        /// </summary>
        public void SetOnConfirm( Action< Encounter > delOnConfirm )
        {
            m_delOnConfirm = delOnConfirm;

            foreach( FightingNodesView pPlaneswalkerView in m_lPlaneswalkerViews )
            {
                if( delOnConfirm != null )
                {
                    pPlaneswalkerView.MainButton.interactable = true;
                }
                else
                {
                    pPlaneswalkerView.MainButton.interactable = false;
                }
            }
        }

        public void SetOnClose( Action delOnClose )
        {
            m_delOnClose = delOnClose;
        }

        public void SetOnUpdate( Action< EventDuelDecksTeamPopupView > delOnUpdate )
        {
            m_delOnUpdate = delOnUpdate;
        }

        /// <summary>
        /// A close callback takes over completely, so the callback itself must hide the popup if
        /// that is wanted.
        /// </summary>
        public void ClosePopup()
        {
            if( m_delOnClose != null )
            {
                m_delOnClose();
            }
            else
            {
                this.gameObject.SetActive( false );
            }
        }
        
        /// <summary>
        /// Centring puts the option parent at its parent's origin; false puts back the position
        /// captured in Awake.
        /// </summary>
        public void SetOptionsCenter( bool bCenter )
        {
            if( m_tOptionParent != null )
            {
                if( bCenter )
                {
                    m_tOptionParent.localPosition = Vector3.zero;
                }
                else
                {
                    m_tOptionParent.localPosition = m_vOptionParentInitialPosition;
                }
            }
        }

        /// <summary>
        /// Like the other text setters below, this does nothing when its label is not assigned.
        /// </summary>
        public void SetTitle( string sText )
        {
            if( m_textTitle != null )
            {
                m_textTitle.text = sText;
            }
        }
        
        public void SetDescription( string sText )
        {
            if( m_textDescription != null )
            {
                m_textDescription.text = sText;
            }
        }
        
        public void SetBottomText( string sText )
        {
            if( m_textBottom != null )
            {
                m_textBottom.text = sText;
            }
        }
        
        public void SetConfirmText( string sText )
        {
            if( m_textButtonConfirm != null )
            {
                m_textButtonConfirm.text = sText;
            }
        }
        
        public void SetCancelText( string sText )
        {
            if( m_textButtonCancel != null )
            {
                m_textButtonCancel.text = sText;
            }
        }

        public void SetCancelButtonVisible( bool bVisible )
        {
            if( m_buttonCancel != null )
            {
                m_buttonCancel.gameObject.SetActive( bVisible );
            }
        }

        public void OnClickClose()
        {
            ClosePopup();
        }

        /// <summary>
        /// The callback gets null if no node was selected, and the popup closes either way.
        /// </summary>
        public void OnClickConfirm()
        {
            if( m_delOnConfirm != null )
            {
                m_delOnConfirm( m_pSelectedOption );
            }

            ClosePopup();
        }

        /// <summary>
        /// Cancel and close share the same path, so a close callback covers both.
        /// </summary>
        public void OnClickCancel()
        {
            ClosePopup();
        }
    }
}
