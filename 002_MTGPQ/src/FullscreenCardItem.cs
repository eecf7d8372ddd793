/*
 * One card page in the fullscreen viewer. Assign fills the card view and requests its art; for
 * cards with a TransformId it can show the transformed side instead, chosen by a flag the
 * transform button flips. Update enables the button, the fullscreen art view and the
 * profile-customization description only on the item the container currently shows. When such an
 * item leaves the center and has a button, the flag resets to the front side. The texture and uv
 * rect captured in Awake are restored before each art request.
 */
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class FullscreenCardItem : GALROTEC.Flow.ItemBase
{
    [SerializeField, FormerlySerializedAs("_cardView")]
    private FullscreenCardView m_pCardView = null;
    [SerializeField] private Button m_pTransformButton = null;

    /// <summary>
    /// Captured from the prefab in Awake and reapplied by every Assign, so each assignment starts
    /// from the same image state.
    /// </summary>
    private Texture m_pInitialTexture = null;
    private Rect m_pInitialTextureRect = default(Rect);

    /// <summary>
    /// Art request for the current card, cancelled at the start of the next Assign.
    /// </summary>
    private ArtManager.Texture2DRequest m_pArtRequest = null;

    private ICardDatabase m_pCardDb = null;

    private bool m_bShowTransformedVersion = false;

    private void Awake()
    {
        m_pInitialTexture = m_pCardView.CardImage.texture;
        m_pInitialTextureRect = m_pCardView.CardImage.uvRect;
        m_pCardDb = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
        if (m_pTransformButton != null)
        {
            m_pTransformButton.onClick.AddListener(ToggleTransform);
        }
    }
    
    protected virtual void OnDestroy()
    {
        if (m_pTransformButton != null)
        {
            m_pTransformButton.onClick.RemoveListener(ToggleTransform);
        }
    }

    private void Update()
    {
        if (Index == Container.GetCurrentIndex())
        {
            if (m_pTransformButton != null)
            {
                m_pTransformButton.interactable = true;
            }
            
            m_pCardView.SetFullscreenArtViewDisabled(false);
            m_pCardView.ShowProfileCustomizationDescription();
        }
        else
        {
            if (m_pTransformButton != null)
            {
                m_pTransformButton.interactable = false;
                // Because of this reset, an item scrolled back to center shows its front side at
                // its next Assign.
                m_bShowTransformedVersion = false;
            }
            
            m_pCardView.SetFullscreenArtViewDisabled(true);
            m_pCardView.HideProfileCustomizationDescription();
        }
    }

    public void Assign(CollectionCard pCollectionCard, bool showMastery, bool showCount)
    {
        if (m_pArtRequest != null)
        {
            m_pArtRequest.Cancel();
        }
        
        // The transformed side is shown only when the card has a TransformId and the flag is on;
        // otherwise the card's own data is used.
        if (!string.IsNullOrEmpty(pCollectionCard.Data.TransformId) && m_bShowTransformedVersion) 
        {
            // The view gets a new CollectionCard built from the transform entity, and the stored
            // art request uses that entity's art and FullscreenRect.
            Entity cardEntity = m_pCardDb.GetCard(pCollectionCard.Data.TransformId);
            CardData cardData = cardEntity.GetComponent<CardData>();
            CardArtData pCardArtData = cardEntity.GetComponent<CardArtData>();
            string artPath = ArtManager.GetCardArtPath(cardData, pCardArtData);
            
             m_pCardView.SetCardData(new CollectionCard(cardEntity), showMastery, showCount);
             m_pCardView.CardImage.texture = m_pInitialTexture; //reset after potential Skin Texture from setcard override
             m_pCardView.CardImage.uvRect = m_pInitialTextureRect;
        
             m_pArtRequest = ArtManager.RequestFramedRawImage(pCardArtData, artPath, m_pCardView.CardImage, pCardArtData.FullscreenRect);
             
             // Mirrors the other branch: the front side's art request is created but not stored,
             // so the next Assign does not cancel it.
             CardData transformBackCardData = pCollectionCard.Data;
             CardArtData transformBackCardArtData = pCollectionCard.CardArtData;
             string transformBackArtPath =  ArtManager.GetCardArtPath(transformBackCardData, transformBackCardArtData);
        
             ArtManager.Texture2DRequest artRequest = new ArtManager.Texture2DRequest(transformBackCardArtData.ArtId, transformBackArtPath, true,null);
        }
        else
        {
            CardData pCardData = pCollectionCard.Data;
            CardArtData pCardArtData = pCollectionCard.CardArtData;
            string artPath = ArtManager.GetCardArtPath(pCardData, pCardArtData);
            
            m_pCardView.SetCardData(pCollectionCard, showMastery, showCount);
            m_pCardView.CardImage.texture = m_pInitialTexture;
            m_pCardView.CardImage.uvRect = m_pInitialTextureRect;
            
            m_pArtRequest = ArtManager.RequestFramedRawImage(pCardArtData, artPath, m_pCardView.CardImage, pCardArtData.FullscreenRect);

            // Only cards with a TransformId start a second request for the other side's art.
            if (!string.IsNullOrEmpty(pCollectionCard.Data.TransformId))
            {
                //Preload the other art
                Entity cardEntity = m_pCardDb.GetCard(pCollectionCard.Data.TransformId);
                CardData transformFrontCardData = cardEntity.GetComponent<CardData>();
                CardArtData transformFrontCardArtData = cardEntity.GetComponent<CardArtData>();
                string artPath2 = ArtManager.GetCardArtPath(transformFrontCardData, transformFrontCardArtData);
        
                ArtManager.Texture2DRequest artRequest  =new ArtManager.Texture2DRequest(transformFrontCardArtData.ArtId, artPath2, true,null);
            }
        }
    }

    private void ToggleTransform()
    {
        // Flips the flag only; the view does not change until Assign runs again.
        m_bShowTransformedVersion = !m_bShowTransformedVersion;
    }
}
