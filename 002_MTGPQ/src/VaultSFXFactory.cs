using Lorrorio.Core;
using DarkTonic.MasterAudio;
using MTGPQ.Data;
using UnityEngine;

/// <summary>
/// Plays booster-opening and card-reveal sounds through MasterAudio by sound name, with one shared
/// instance provided by SingletonBehaviour.
/// </summary>
public class VaultSFXFactory : SingletonBehaviour<VaultSFXFactory>
{
    private string _playRevealCommon = "Sfx_Reveal_Card_1";
    private string _playRevealUncommon = "Sfx_Reveal_Card_Uncommun";
    private string _playRevealRare = "Sfx_Reveal_Card_Rare";
    private string _playRevealMythical = "Sfx_Reveal_Card_Mythical";
    private string _openBooster = "Sfx_opening";

    public void PlayOpenBooster()
    {
        MasterAudio.PlaySound(_openBooster);
    }

    /// <summary>
    /// Picks the reveal sound by rarity. Mythic and Masterpiece use the same sound, and any other
    /// rarity plays nothing.
    /// </summary>
    public void RevealCard(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.Common:
                MasterAudio.PlaySound(_playRevealCommon);
                break;
            case Rarity.Uncommon:
                MasterAudio.PlaySound(_playRevealUncommon);
                break;
            case Rarity.Rare:
                MasterAudio.PlaySound(_playRevealRare);
                break;
            case Rarity.Mythic:
                MasterAudio.PlaySound(_playRevealMythical);
                break;
            case Rarity.Masterpiece:
                MasterAudio.PlaySound(_playRevealMythical);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Dismissing a card plays the same sound as opening a booster.
    /// </summary>
    public void RevealDismissCard()
    {
        MasterAudio.PlaySound(_openBooster);
    }
}
