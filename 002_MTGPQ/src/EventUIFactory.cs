/*
 * A scene singleton that holds the inspector-assigned prefabs, textures, tier colors and
 * per-subtype assets used by the event screens. Each Create method instantiates a fresh copy of
 * one prefab and returns it without a parent, so the caller must place it. The showcase
 * controller, for example, reparents entries under its content root. The lookup methods map a tier
 * index to a color, and an event subtype to its icon or localized subtitle.
 */
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

/// <summary>
/// Serializable so that a list of these can be edited in the inspector, with one row per event
/// subtype.
/// </summary>
[System.Serializable]
public class EventSubtypeAssets
{
    public GameEventSubType Subtype;
    public Sprite Icon;
    /// <summary>
    /// Holds a localization key, which GetEventTypeSubtitle resolves at call time.
    /// </summary>
    public string Subtitle;
}

public class EventUIFactory : SingletonBehaviour<EventUIFactory>
{
    [SerializeField]
    private List<Color> _tiersColor;
    [SerializeField]
    private List<EventSubtypeAssets> _eventSubtypesAssets;
    [SerializeField]
    private GameObject _eventListItemPrefab;
    [SerializeField]
    private GameObject _progressionRewardPrefab;
    [SerializeField]
    private GameObject _competitionRewardPrefab;
    [SerializeField]
    private GameObject _rewardEntryPrefab;
    [SerializeField]
    private GameObject _chapterViewPrefab;
    [SerializeField]
    private GameObject _chapterViewNodePrefab;
    [SerializeField]
    private GameObject _encounterListElementPrefab;
    [SerializeField]
    private GameObject _leaderboardEntryView;
    [SerializeField]
    private GameObject _leaderboardEntryPlayerView;
    [SerializeField]
    private GameObject _guildLeaderboardEntryView;
    [SerializeField]
    private GameObject _guildLeaderboardEntryPlayerView;
    [SerializeField]
    private GameObject _showcaseEntryCurrencyPrefab;
    [SerializeField]
    private GameObject _showcaseEntryCardPrefab;
    [SerializeField]
    private GameObject _showcaseEntryPlaneswalkerPrefab;
    [SerializeField]
    private GameObject _showcaseEntryProductPrefab;
    [SerializeField]
    private Texture _hardCurrencyRewardBG;
    [SerializeField]
    private Texture _softCurrencyRewardBG;
    [SerializeField]
    private Texture _randomCardRewardBG;
    [SerializeField]
    private GameObject _fightingNodePrefab;
    [SerializeField]
    private GameObject _enrageModePrefab;

    /// <summary>
    /// Read-only access to the shared reward textures. The showcase controller assigns
    /// RandomCardRewardBG to box product entries.
    /// </summary>
    public Texture RandomCardRewardBG { get { return _randomCardRewardBG; } }
    public Texture SoftCurrencyRewardBG { get { return _softCurrencyRewardBG; } }
    public Texture HardCurrencyRewardBG { get { return _hardCurrencyRewardBG; } }

    /// <summary>
    /// ClaimableReward, UniqueCard and Planeswalker each have their own prefab. Every other type,
    /// including all currencies and BoxProduct, falls through to the currency prefab.
    /// </summary>
    public GameObject CreateShowcaseEntry( RewardType type )
    {
        switch( type )
        {
            case RewardType.ClaimableReward: return Instantiate( _showcaseEntryProductPrefab );
            case RewardType.UniqueCard: return Instantiate( _showcaseEntryCardPrefab );
            case RewardType.Planeswalker: return Instantiate( _showcaseEntryPlaneswalkerPrefab );
            default: return Instantiate( _showcaseEntryCurrencyPrefab );
        }
    }

    public GameObject CreateFightingNodeView()
    {
        return Instantiate( _fightingNodePrefab );
    }

    /// <summary>
    /// The flag chooses between the player's own row prefab and the ordinary row prefab, and the
    /// guild method below follows the same pattern.
    /// </summary>
    public GameObject CreateLeaderboardEntryView( bool isPlayer )
    {
        return Instantiate( isPlayer ? _leaderboardEntryPlayerView : _leaderboardEntryView );
    }
    
    public GameObject CreateGuildLeaderboardEntryView( bool isPlayerGuild )
    {
        return Instantiate( isPlayerGuild ? _guildLeaderboardEntryPlayerView : _guildLeaderboardEntryView );
    }

    /// <summary>
    /// There is no range check, so a tier below 0 or at or above the list count throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public Color GetTierColor( int tier )
    {
        return _tiersColor[tier];
    }

    public GameObject CreateEncounterListElementView()
    {
        return Instantiate( _encounterListElementPrefab );
    }

    public GameObject CreateChapterView()
    {
        return Instantiate( _chapterViewPrefab );
    }

    public GameObject CreateChapterNodeView()
    {
        return Instantiate( _chapterViewNodePrefab );
    }

    public GameObject CreateRewardEntry( RewardsData rewardsData )
    {
        return Instantiate( _rewardEntryPrefab );
    }

    public GameObject CreateEventListView()
    {
        return Instantiate( _eventListItemPrefab );
    }

    public GameObject CreateProgressionRewardView()
    {
        return Instantiate( _progressionRewardPrefab );
    }

    public GameObject CreateCompetitionRewardView()
    {
        return Instantiate( _competitionRewardPrefab );
    }

    public Sprite GetEventTypeIcon( GameEventSubType eventType )
    {
        // List.Find returns the first matching row, so if a subtype appears twice only the first
        // row counts. If no row matches, it returns null and the method returns null.
        EventSubtypeAssets assets = _eventSubtypesAssets.Find( sa => sa.Subtype == eventType );

        if( assets != null )
        {
            return assets.Icon;
        }

        return null;
    }

    public string GetEventTypeSubtitle( GameEventSubType eventType )
    {
        // This uses the same first-match lookup as the icon. The stored key is localized only when
        // a row is found. Otherwise the method returns null rather than an empty string.
        EventSubtypeAssets assets = _eventSubtypesAssets.Find( sa => sa.Subtype == eventType );

        if( assets != null )
        {
            return assets.Subtitle.GetString();
        }

        return null;
    }
}
