/*
 * One row of a subscription reward list, used in one of three modes: a title line, a plain
 * description item, or a VIP tier entry. Each Set method first calls ResetVisibility to hide every
 * optional part, then turns on only the parts for its mode, so a reused row never keeps content
 * from an earlier mode. The title and item modes resize the row to the height of their label. The
 * tier mode builds a multi-line description from the tier's new permissions followed by its
 * instant rewards. It then marks the row as the current, next or last tier and adds the connector
 * to a following tier, or the connector to a final one.
 */
using System.Collections.Generic;
using Solmevio.Utils;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;

namespace MTGPQ.View
{
	public class UGUISubscriptionPlanRewardItemView : AutoReferenceMonoBehaviour {

        /// <summary>
        /// Picks which of the three type content objects SetAsVipTier shows. Exactly one is shown
        /// for a listed value, and none for any other value.
        /// </summary>
        public enum ItemType
        {
            Current,
            Next,
            Last,
        }

        [SerializeField] private TextMeshProUGUI   m_labelTitle            = null;
        [SerializeField] private TextMeshProUGUI[] m_vLabelTitleExtra      = null;

        [SerializeField] private TextMeshProUGUI   m_labelDescription      = null;
        [SerializeField] private GameObject     m_pItemContent          = null;

        [Header("Type Contents")]
        [SerializeField] private GameObject     m_pItemContentCurrent   = null;
        [SerializeField] private GameObject     m_pItemContentNext      = null;
        [SerializeField] private GameObject     m_pItemContentLast      = null;

        [SerializeField] private GameObject     m_pItemContentHasNext   = null;
        [SerializeField] private GameObject     m_pItemContentHasNextFinal = null;

        /// <summary>
        /// When true, tier lines get a white running number such as "1. ". When false, the index
        /// argument is ignored.
        /// </summary>
        [HideInInspector] public bool           m_bShowOrder            = false;

        public void ResetVisibility()
        {
            if (m_labelTitle != null)
            {
                m_labelTitle.gameObject.SetActive( false );
            }

            if (m_labelDescription != null)
            {
                m_labelDescription.gameObject.SetActive( false );
            }

            if (m_pItemContent != null)
            {
                m_pItemContent.SetActive( false );
            }

            if (m_pItemContentCurrent != null)
            {
                m_pItemContentCurrent.SetActive( false );
            }

            if (m_pItemContentNext != null)
            {
                m_pItemContentNext.SetActive( false );
            }

            if (m_pItemContentLast != null)
            {
                m_pItemContentLast.SetActive( false );
            }

            if (m_pItemContentHasNext != null)
            {
                m_pItemContentHasNext.SetActive( false );
            }

            if (m_pItemContentHasNextFinal != null)
            {
                m_pItemContentHasNextFinal.SetActive( false );
            }
        }

        /// <summary>
        /// Copies the same text to the main title and every assigned extra title. The main title
        /// must be assigned, so callers check it first.
        /// </summary>
        private void SetLabelTitle( string sText )
        {
            m_labelTitle.text = sText;

            if (m_vLabelTitleExtra != null)
            {
                foreach( var textMesh in m_vLabelTitleExtra )
                {
                    if (textMesh != null)
                    {
                        textMesh.text = sText;
                    }
                }
            }
        }

        public void SetAsTitle( string sTitle )
        {
            ResetVisibility();

            if (m_labelTitle != null)
            {
                SetLabelTitle( sTitle );
                m_labelTitle.gameObject.SetActive( true );

                RectTransform tRect = this.transform as RectTransform;
                // Shrinks or grows the row to the title label's height. This needs the row's
                // transform to be a RectTransform.
                tRect.SetHeight( m_labelTitle.rectTransform.GetHeight() );
            }
        }

        public void SetAsItem( string sDescription )
        {
            ResetVisibility();

            if (m_labelDescription != null)
            {
                m_labelDescription.text = sDescription;
                m_labelDescription.gameObject.SetActive( true );

                RectTransform tRect = this.transform as RectTransform;
                tRect.SetHeight( m_labelDescription.rectTransform.GetHeight() );
            }

            if (m_pItemContent != null)
            {
                m_pItemContent.SetActive( true );
            }
        }

        /// <summary>
        /// Sets up
        /// </summary>
        public void SetAsVipTier( VipTier pVipTier, ItemType eType, bool? bNextIsFinal = null )
        {
            ResetVisibility();

            // Tier 
            if (m_labelTitle != null)
            {
                m_labelTitle.gameObject.SetActive( true );

                string sTitle = pVipTier.GetTier().ToString();
                SetLabelTitle( sTitle );
            }

            // Permissions
            if (m_labelDescription != null)
            {
                m_labelDescription.gameObject.SetActive( true );

                // List all rewards I want to claim
                List<string> listLines = new List<string>();

                string sTag;
                if (m_bShowOrder)
                {
                    sTag = "<color=#ffffff>{0}. </color>{1}";
                }
                else
                {
                    sTag = "{1}";
                }

                // Add Permissions
                List<VipPermissionData> vPermissions = Vip.GetPermissionDiff( pVipTier.GetTier() );
                
                foreach (VipPermissionData vipPermission in vPermissions)
                {
                    // Add index
                    string sLine = UGUISubscriptionPlanRewardListView.GetPermissionDisplay( vipPermission );
                    // The index is the count of lines so far plus 1. With two permissions, the
                    // first reward line becomes number 3.
                    sLine = string.Format( sTag, listLines.Count + 1, sLine );

                    listLines.Add( sLine );
                }

                // Add Rewards
                foreach (RewardData reward in pVipTier.GetInstantRewards())
                {
                    // Add amount
                    int nAmount = Mathf.Max( 1, reward.Amount );
                    string sName = GameUtility.GetRewardTypeName( reward.RewardType, reward.ProductId );

                    // Add index
                    string sLine = string.Format( "<color=#29A8CDFF>{0}</color> {1}", nAmount, sName );
                    sLine = string.Format( sTag, listLines.Count + 1, sLine );

                    listLines.Add( sLine );
                }

                // Apply everything in the text mesh 
                string sText = string.Join( "\n", listLines.ToArray() );
                m_labelDescription.text = sText;
            }

            // Type
            switch (eType)
            {
                case ItemType.Current:
                    if (m_pItemContentCurrent != null)
                    {
                        m_pItemContentCurrent.SetActive( true );
                    }
                    break;

                case ItemType.Last:
                    if (m_pItemContentLast != null)
                    {
                        m_pItemContentLast.SetActive( true );
                    }
                    break;

                case ItemType.Next:
                    if (m_pItemContentNext != null)
                    {
                        m_pItemContentNext.SetActive( true );

                        m_pItemContentNext.SetActive( true );
                    }
                    break;

                default:
                    //Error - no valid type
                    break;
            }

            // A null value shows neither connector. True shows the connector to a final tier, and
            // false shows the connector to a regular next tier.
            if (bNextIsFinal != null)
            {
                if (bNextIsFinal.Value == true)
                {
                    if (m_pItemContentHasNextFinal != null)
                    {
                        m_pItemContentHasNextFinal.SetActive( true );
                    }
                }
                else
                {
                    if (m_pItemContentHasNext != null)
                    {
                        m_pItemContentHasNext.SetActive( true );
                    }
                }
            }
        }
    }
}
