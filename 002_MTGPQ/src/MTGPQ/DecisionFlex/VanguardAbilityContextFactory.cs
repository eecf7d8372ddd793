/*
 * Lists the ability options that the current player's support cards can afford, as decision
 * contexts. For each support card that is not disabled and has ability charges, it walks the
 * card's generated description entries. For each ability-type entry it reads a shield modifier
 * stored per entry index, and keeps the option when the card's support shield plus that modifier
 * is zero or more. Each kept option is wrapped in a VanguardAbilityContext under
 * VanguardAbilityContextKey in its own dictionary.
 */
using System.Collections.Generic;
using System.Collections;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Effects;
using UnityEngine;
using TenPN.DecisionFlex;

/// <summary>
/// Holds one affordable support ability: the card, the preprocessed-data key of its shield
/// modifier, and that signed modifier's value.
/// </summary>
public class VanguardAbilityContext
{
    public VanguardAbilityContext(Card pVanguard, string sAbilityNameKey, int iSheldGain)
    {
        Vanguard = pVanguard;
        AbilityNameKey = sAbilityNameKey;
        ShieldGain = iSheldGain;
    }

    public Card Vanguard { get; private set; }
    public string AbilityNameKey { get; private set; }
    public int ShieldGain { get; private set; }
}

namespace MTGPQ.DecisionFlex
{
    public class VanguardAbilityContextFactory : GameContextFactoryBase
    {
        public VanguardAbilityContextFactory()
        {
        }

        public override IList<IContext> AllContexts()
        {
            // This factory reads the current player directly from GameController rather than
            // through GetPlayerContext.
            PlayerController aPlayerController = GameController.Instance.GetCurrentPlayerController();
            List<Card> aVangurdList = aPlayerController.Player.Battlefield.Supports.GetCards();
            List<IContext> aContext = new List<IContext>();

            foreach (Card eachVanguard in aVangurdList)
            {
                if ((false == eachVanguard.IsDisabled) && (true == eachVanguard.HasAbilityCharges()))
                {
                    MTGPQ.Model.DescriptionGenerator.TextData[] oDesc = DescriptionGenerator.GetDescriptionLocalizedAdvanced(eachVanguard.Data);
                    int iSupportShield = eachVanguard.GetComponent<Stats>().SupportShield;

                    for (int iIndex0 = 0; iIndex0 < oDesc.Length; iIndex0++)
                    {
                        DescriptionGenerator.TextData eachDesc = oDesc[iIndex0];
                        // Evaluation
                        switch (eachDesc.GetTextType())
                        {
                            case DescriptionGenerator.TextType.AbilityNeutral:
                            case DescriptionGenerator.TextType.AbilityMinus:
                            case DescriptionGenerator.TextType.AbilityPlus:
                                // The key's suffix is the entry's position in the description
                                // array, so the third entry reads VanguardShieldModify2, with 0
                                // passed as the fallback value.
                                string sVanguardShieldKey = "VanguardShieldModify" + iIndex0;
                                int iShieldGain = eachVanguard.Data.GetPreProcessedDataInt(sVanguardShieldKey, 0);
                                int iResult = iSupportShield + iShieldGain;
                                // Example: a shield of 2 with a modifier of -3 gives -1, so the
                                // option is dropped. With a modifier of -2 the result is 0, and
                                // the option is kept.
                                if (iResult >= 0)
                                {
                                    VanguardAbilityContext eachContext = new VanguardAbilityContext(eachVanguard, sVanguardShieldKey, iShieldGain);
                                    ContextDictionary contextDic = new ContextDictionary();
                                    contextDic.SetContext("VanguardAbilityContextKey", eachContext);
                                    aContext.Add(contextDic);
                                }
                                break;                            
                            default:
                                // Other types of texts are not relevant
                                break;
                        }
                    } // End for
                }
            }// End for

            return aContext;
        } 
    }
}
