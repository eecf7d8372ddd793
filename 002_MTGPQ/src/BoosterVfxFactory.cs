/*
 * Spawns pooled visual pieces for the booster opening: gems, trails and card frames chosen by the
 * color name that ManaUtilities.GetCardColorName derives from a mana cost, a fully filled card
 * preview, and a reveal effect. Every object is spawned from the pool named by
 * Constants.BoosterOpeningPoolName, so that pool must be registered with PoolManager before any
 * method here runs. A preview's transform button, when present, gets a click handler that calls
 * TransformCardPreview. That call refills the same view from the SourceCard of the shown card's
 * DoubleSidedBase.
 */
using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.View;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// A class that creates the relevant prefab as per the series, and property and type of the card.
/// </summary>
public class BoosterVfxFactory : MonoBehaviour
{
    /// <summary>
    /// Gem prefabs used by CreateGem, one for each of the seven color names its switch handles.
    /// </summary>
    [Header("Gems")]
    [SerializeField] private GameObject _whiteGem;

    [SerializeField] private GameObject _blueGem;
    [SerializeField] private GameObject _blackGem;
    [SerializeField] private GameObject _redGem;
    [SerializeField] private GameObject _greenGem;
    [SerializeField] private GameObject _colorlessGem;
    [SerializeField] private GameObject _multicolorGem;

    /// <summary>
    /// Trail prefabs used by CreateTrail, one for each of the same seven color names.
    /// </summary>
    [Header("Trails")]
    [SerializeField] private GameObject _whiteTrail;

    [SerializeField] private GameObject _blueTrail;
    [SerializeField] private GameObject _blackTrail;
    [SerializeField] private GameObject _redTrail;
    [SerializeField] private GameObject _greenTrail;
    [SerializeField] private GameObject _colorlessTrail;
    [SerializeField] private GameObject _multicolorTrail;

    /// <summary>
    /// The vault prefab must carry a UGUICardView, because CreateCardPreview fetches it and uses it
    /// without a null check.
    /// </summary>
    [Header("Card")]
    [SerializeField] private GameObject _prefabCardVault;

    [SerializeField] private GameObject _prefabCardVaultRevealVfx;
    /// <summary>
    /// Frame prefabs used by CreateFrame, one for each of the seven color names.
    /// </summary>
    [SerializeField] private GameObject _cardFrameWhite;

    [SerializeField] private GameObject _cardFrameBlue;
    [SerializeField] private GameObject _cardFrameBlack;
    [SerializeField] private GameObject _cardFrameRed;
    [SerializeField] private GameObject _cardFrameGreen;
    [SerializeField] private GameObject _cardFrameColorless;
    [SerializeField] private GameObject _cardFrameMulticolor;

    /// <summary>
    /// Creates a card frame mapped to a card color. 
    /// </summary>
    /// <param name="cost">Card cost.</param>
    /// <returns></returns>
    public GameObject CreateFrame(ManaData cost)
    {
        GameObject go = null;

        // The color name is matched against seven literal strings, so any other name leaves go
        // null and the caller gets null. For example, a cost that GetCardColorName names "Red"
        // spawns _cardFrameRed from the booster pool.
        switch (ManaUtilities.GetCardColorName(cost))
        {
            case "Red":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameRed).gameObject;
                break;

            case "Blue":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameBlue).gameObject;
                break;

            case "Green":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameGreen).gameObject;
                break;

            case "White":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameWhite).gameObject;
                break;

            case "Black":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameBlack).gameObject;
                break;

            case "Multicolor":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameMulticolor).gameObject;
                break;

            case "Colorless":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_cardFrameColorless).gameObject;
                break;
        }

        return go;
    }

    /// <summary>
    /// Creates a gem mapped to a card color.
    /// </summary>
    /// <param name="cost">Card cost.</param>
    /// <returns></returns>
    public GameObject CreateGem(ManaData cost)
    {
        GameObject go = null;

        // This is the same seven-way mapping as CreateFrame, but it picks gem prefabs, and an
        // unmatched name likewise returns null.
        switch (ManaUtilities.GetCardColorName(cost))
        {
            case "Red":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_redGem).gameObject;
                break;

            case "Blue":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_blueGem).gameObject;
                break;

            case "Green":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_greenGem).gameObject;
                break;

            case "White":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_whiteGem).gameObject;
                break;

            case "Black":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_blackGem).gameObject;
                break;

            case "Multicolor":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_multicolorGem).gameObject;
                break;

            case "Colorless":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_colorlessGem).gameObject;
                break;
        }

        return go;
    }

    /// <summary>
    /// Creates a trail mapped to a card color.
    /// </summary>
    /// <param name="position">Trail position.</param>
    /// <param name="cost">Card cost.</param>
    /// <returns></returns>
    public GameObject CreateTrail(ManaData cost, Vector3 position)
    {
        GameObject go = null;

        // Trails are spawned at the given position with identity rotation, while frames and gems
        // are spawned without a position or rotation argument.
        switch (ManaUtilities.GetCardColorName(cost))
        {
            case "Red":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_redTrail, position, Quaternion.identity).gameObject;
                break;

            case "Blue":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_blueTrail, position, Quaternion.identity).gameObject;
                break;

            case "Green":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_greenTrail, position, Quaternion.identity).gameObject;
                break;

            case "White":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_whiteTrail, position, Quaternion.identity).gameObject;
                break;

            case "Black":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_blackTrail, position, Quaternion.identity).gameObject;
                break;

            case "Multicolor":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_multicolorTrail, position, Quaternion.identity).gameObject;
                break;

            case "Colorless":
                go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_colorlessTrail, position, Quaternion.identity).gameObject;
                break;
        }

        return go;
    }

    /// <summary>
    /// Create card preview.
    /// </summary>
    /// <param name="card">Card.</param>
    /// <returns></returns>
    public GameObject CreateCardPreview(Card card)
    {
        // The spawned view is filled from components on the card itself: CardArt, Mana, Stats and
        // every IEvergreenBase it has.
        GameObject go = PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_prefabCardVault).gameObject;

        UGUICardView cardView = go.GetComponent<UGUICardView>();
        cardView.SetCard(card);

        // CardArt is used without a null check, so the card must carry one.
        CardArt cardArt = card.GetComponent<CardArt>();
        cardView.SetCardArt(cardArt);
        cardView.SetPreviewShown(true);
        cardView.SetBackground(cardArt.Data, card.Data);
        cardView.SetVisible(true);
        cardView.SetTitle(DescriptionGenerator.GetTitleLocalized(card));
        cardView.SetTypes(card.Data.Types);
        cardView.SetFullscreenTitle(DescriptionGenerator.GetFullscreenTitleLocalized(card));

        var description = DescriptionGenerator.GetDescriptionLocalized(card);
        cardView.SetDescription(description, false);
        cardView.SetRarity(card.Data.Series, card.Data.Rarity);
        cardView.SetColor(card.GetComponent<Mana>().Cost);

        // This is always false here, so SetMana never plays the ability effect for a preview.
        var shouldPlayAbilityEffect = false;

        var mana = card.GetComponent<Mana>();

        cardView.SetToPreviewSize();
        // Mana and Stats are optional, and when one is missing its part of the view is not
        // updated.
        if (null != mana)
        {
            cardView.SetMana(mana.Accumulated, mana.Cost, shouldPlayAbilityEffect, -1);
        }

        var stats = card.GetComponent<Stats>();
        if (null != stats)
        {
            cardView.SetPowerToughness(stats);
            // The shield count comes from stats.Data.Shield here, while TransformCardPreview uses
            // stats.SupportShield.
            cardView.SetShieldCount(stats.Data.Shield, card.HasCantBeDestroyed);
        }

        if (cardView.TransformButton != null)
        {
            cardView.UpdateTransformButtonVisibility(card);
            // The lambda captures this view. Each click therefore runs TransformCardPreview on
            // whatever card the view holds at that moment.
            cardView.TransformButton.onClick.AddListener(() => TransformCardPreview(cardView));
        }

        // A preview is always marked as neither ready to cast nor castable.
        cardView.SetReadyToCast(false);
        cardView.SetCastable(false);

        List<IEvergreenBase> effectIcons = new List<IEvergreenBase>(card.GetComponents<IEvergreenBase>());
        cardView.SetEffectIcons(effectIcons);

        return go;
    }

    /// <summary>
    /// Transform card preview.
    /// </summary>
    /// <param name="cardView"></param>
    public void TransformCardPreview(UGUICardView cardView)
    {
        // card stays null unless the shown card has a DoubleSidedBase with a non-null SourceCard,
        // and in that case the view is left unchanged.
        Card card = null;

        DoubleSidedBase doubleSidedBase = cardView.Card.GetComponent<DoubleSidedBase>();
        if (doubleSidedBase != null) {
            card = doubleSidedBase.SourceCard;
        }

        if(card == null) {
            return;
        }

        cardView.SetCard(card);

        CardArt cardArt = card.GetComponent<CardArt>();
        // The layout is only switched for FullArt art, so other texture types keep the view's
        // current layout.
        if (cardArt.Data.TextureSizeRefType == TextureSizeType.FullArt)
        {
            cardView.SetLayout(TextureSizeType.FullArt, card.IsVanguard());
        }

        cardView.SetCardArt(cardArt);
        cardView.SetBackground(cardArt.Data, card.Data);
        cardView.SetVisible(true);
        cardView.SetTitle(DescriptionGenerator.GetTitleLocalized(card));
        cardView.SetTypes(card.Data.Types);
        cardView.SetFullscreenTitle(DescriptionGenerator.GetFullscreenTitleLocalized(card));
        var description = DescriptionGenerator.GetDescriptionLocalized(card);
        cardView.SetDescription(description, false);
        cardView.SetRarity(card.Data.Series, card.Data.Rarity);
        cardView.SetColor(card.GetComponent<Mana>().Cost);

        var mana = card.GetComponent<Mana>();

        cardView.SetToPreviewSize();
        if (null != mana)
        {
            cardView.SetMana(mana.Accumulated, mana.Cost, false, -1);
        }

        var stats = card.GetComponent<Stats>();
        if (null != stats)
        {
            cardView.SetPowerToughness(stats);
            cardView.SetShieldCount(stats.SupportShield, card.HasCantBeDestroyed);
        }

        // Only the button's visibility is refreshed here, and no new listener is added. The
        // handler added by CreateCardPreview stays on the button.
        if (cardView.TransformButton != null)
        {
            cardView.UpdateTransformButtonVisibility(card);
        }
        cardView.SetReadyToCast(false);
        cardView.SetCastable(false);
        List<IEvergreenBase> effectIcons = new List<IEvergreenBase>(card.GetComponents<IEvergreenBase>());
        cardView.SetEffectIcons(effectIcons);
    }

    /// <summary>
    /// Create card vault reveal vfx.
    /// </summary>
    /// <returns></returns>
    public GameObject CreateRevealVfx()
    {
        // The reveal effect is spawned with no further setup, so the caller is responsible for
        // placing it.
        return PoolManager.Pools[Constants.BoosterOpeningPoolName].Spawn(_prefabCardVaultRevealVfx).gameObject;
    }
}
