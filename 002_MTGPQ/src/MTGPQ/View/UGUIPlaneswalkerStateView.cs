/*
 * Turns an evergreen icon into a shortcut that shows either a planeswalker's stats panel or the
 * full preview of a fixed card. When a card id is configured, ShowDescription acts only during the
 * human player's Main phase. ShowCardDetail builds a card from the card database and puts it on a
 * large backdrop. ShowCard then moves it to the screen center and wires taps on the backdrop or
 * the card to dismiss it. HideCard moves the card back to this icon and destroys both objects. The
 * backdrop and card view fields connect these steps and are cleared on hide.
 */
using Lorrorio.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using MTGPQ.Context;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Controller;


namespace MTGPQ.View
{
    public class UGUIPlaneswalkerStateView : UGUIEvergreenIconView
    {
        /// <summary>
        /// An empty id keeps the plain icon description, the reserved value opens the stats
        /// details, and any other value is looked up as a card id.
        /// </summary>
        [SerializeField]
        string m_sCardIdToShow;

        UGUICardView m_pCardView;
        GameObject m_pBackdrop;
        Transform m_tCenter;

        UGUIPlaneswalkerView m_pPlaneswalkerView;

        public override void ShowDescription(bool show)
        {
            // The show flag is passed on only to the base call and is ignored by both configured
            // branches.
            if ( !string.IsNullOrEmpty(m_sCardIdToShow) )
            {
                if ( GameController.Instance.GetHumanPlayer().Player.Phase == Phase.Main )
                {
                    //Magic value to show the stats (because it is not a card)
                    if ( m_sCardIdToShow == "ShowStatsDetails" )
                    {
                        // Opens the details only when they are closed, so a repeat tap does not
                        // toggle them shut.
                        if ( GetPlaneswalkerView() != null && !GetPlaneswalkerView().IsDetailsVisible() )
                        {
                            GetPlaneswalkerView().OnClickSeeMore();
                        }
                    }
                    else
                    {
                        ShowCardDetail(m_sCardIdToShow);
                    }
                }
            }
            else
            {
                base.ShowDescription(show);
            }
        }

        protected void ShowCardDetail(string sCardId)
        {
            // If the database, the entity or the built card is null, the method returns and
            // nothing is shown.
            ICardDatabase pCardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            if ( pCardDatabase != null )
            {
                Entity pEntity = pCardDatabase.GetCard(sCardId);
                if ( pEntity != null )
                {
                    Card pCard = CardFactory.CreateCard(pEntity, false);
                    if ( pCard != null )
                    {
                        if ( m_tCenter == null )
                        {
                            // Looked up by name once and cached for later previews.
                            m_tCenter = GameObject.Find("ScreenCenterNode").transform;
                        }
                        //Add a Backdrop behind to lock the input
                        GameObject oBackdrop = Object.Instantiate(GameContext.Instance.BackdropPrefab);
                        RectTransform tRectBackdrop = oBackdrop.transform as RectTransform;

                        LayoutElement pBackdropLayout = oBackdrop.AddComponent<LayoutElement>();
                        // Keeps a layout group on the parent from sizing or placing the backdrop.
                        pBackdropLayout.ignoreLayout = true;
                        
                        //Create card
                        UGUICardView pCardView = UGUIViewFactory.Instance.CreateVisibleCardView();
                        tRectBackdrop.SetParent(this.transform.parent,false);
                        // The backdrop is 4000 by 4000 so it covers the screen and takes taps away
                        // from the views under it.
                        tRectBackdrop.SetWidth( 4000.0f );
                        tRectBackdrop.SetHeight( 4000.0f );

                        pCardView.SetCard(pCard);
                        pCardView.SetVisible(true);
                        pCardView.SetTitle(DescriptionGenerator.GetTitleLocalized(pCard));
                        pCardView.SetRarity(pCard.Data.Series, pCard.Data.Rarity);
                        pCardView.SetColor(pCard.GetComponent<Mana>().Cost);
                        pCardView.SetDescription(DescriptionGenerator.GetDescriptionLocalized(pCard), false);
                        pCardView.SetTypes(pCard.Data.Types);
                        pCardView.SetFullscreenTitle(DescriptionGenerator.GetFullscreenTitleLocalized(pCard));

                        CardArt pCardArt = pCard.GetComponent<CardArt>();
                        pCardView.SetCardArt (pCardArt);

                        // The card stays hidden while its art, background and buttons are set and
                        // it is placed under the backdrop, then it is shown again.
                        pCardView.SetVisible(false);

                        CardArt pArt = pCard.GetComponent<CardArt>();

                        pCardView.SetCardArt(pArt);
                        pCardView.SetBackground(pArt.Data, pCard.Data);
                        pCardView.SetPreviewShown(true);
                        pCardView.SetExileButtonVisibility(false);
                        pCardView.SetTransformButtonVisibility(false);

                        pCardView.transform.SetParent (tRectBackdrop,false);
                        pCardView.transform.localScale = Vector3.one;
                        pCardView.transform.localPosition = Vector3.zero;

                        pCardView.SetVisible(true);

                        pCardView.SetPlaneswalkerStateView();

                        // These fields hold one preview at a time, so a second ShowCardDetail
                        // before a hide overwrites them and leaves the earlier objects
                        // unreferenced.
                        m_pCardView = pCardView;
                        m_pBackdrop = oBackdrop;

                        StartCoroutine(ShowCard());
                        
                        Debug.Log("Show card ", pCardView.gameObject);
                    }
                }
            }
        }

        protected IEnumerator ShowCard()
        {
            // Taps are wired only after the move to the center ends, so a tap during that
            // animation cannot dismiss the card.
            yield return StartCoroutine(m_pCardView.GoToPreviewSizeAndWait(m_tCenter));

            UITapRecognizer pTapRecognizer = m_pBackdrop.GetComponent<UITapRecognizer>();
            // Existing listeners are cleared so that each tap calls the dismiss handler only once.
            pTapRecognizer.OnGestureValid.RemoveAllListeners();
            pTapRecognizer.OnGestureValid.AddListener(DismissFullscreenEvent);

            UITapRecognizer pBackdropTap = m_pCardView.GetComponent<UITapRecognizer>();
            pBackdropTap.OnGestureValid.RemoveAllListeners();
            pBackdropTap.OnGestureValid.AddListener(DismissFullscreenEvent);
        }

        private void DismissFullscreenEvent()
        {
            // HideCard clears the backdrop field first, so this check stops a second tap from
            // starting another hide.
            if ( m_pBackdrop != null )
            {
                StartCoroutine(HideCard());
            }
        }

        protected IEnumerator HideCard()
        {
            GameObject oBackdrop = m_pBackdrop;
            m_pBackdrop = null;

            // The card is animated back to this icon before the backdrop and the card are
            // destroyed.
            m_pCardView.OnHideCenterButton();

            yield return StartCoroutine(m_pCardView.GoToHandSizeAndWait(this.transform, Vector2.zero));

            Object.Destroy(oBackdrop);
            Object.Destroy(m_pCardView.gameObject);
            m_pCardView = null;
        }

        private UGUIPlaneswalkerView GetPlaneswalkerView()
        {
            if ( m_pPlaneswalkerView == null )
            {
                // Cached after the first parent lookup; the search is repeated while the result is
                // still null.
                m_pPlaneswalkerView = GetComponentInParent<UGUIPlaneswalkerView>();
            }

            return m_pPlaneswalkerView;
        }
    }
}
