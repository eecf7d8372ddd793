/*
 * Walks an ability tree (the ability itself, its filter, each action with its filters, each
 * action's additional actions and conditions, and the ability-level conditions). For every
 * localization variable link found on a node, it parses the linked variable string as an integer
 * and writes that value into the named property by reflection. Property names may be dotted paths.
 * GetPropertyMethod invokes the intermediate getters to reach the object whose setter is called.
 * Null nodes, null link lists, empty variables and non-numeric text are skipped instead of
 * failing.
 */
using MTGPQ.Data;
using System.Collections.Generic;
using System.Reflection;
using System;
using MTGPQ.Utilities;

public class AbilitySerializer
{
    public static void ApplyLocalizationVarToAbility(List<string> lVariables, List<AbilityData> lAbilities)
    {
        foreach (var eaAbility in lAbilities)
        {
            ApplyLocalizationVarToAbility(lVariables, eaAbility);
        }
    }

    public static void ApplyLocalizationVarToCard(List<string> lVariables, CardDatabaseAsset pCardDatabaseAsset)
    {
        ApplyLocalizationVarToAbility(lVariables, pCardDatabaseAsset.Abilities);
        // Only the first card receives its links, and Cards must be non-empty or the indexing
        // throws.
        ApplyLocalizationVarToTarget(lVariables, pCardDatabaseAsset.Cards[0]);
    }

    public static void ApplyLocalizationVarToAbility(List<string> lVariables, AbilityData pAbilityData)
    {
        ApplyLocalizationVarToTarget(lVariables, pAbilityData);
        ApplyLocalizationVarToTarget(lVariables, pAbilityData.Filter);
        foreach (var eaActionData in pAbilityData.Actions)
        {
            ApplyLocalizationVarToActionData(lVariables, eaActionData);
            // AdditionalActions may be null, and only one level is visited here: the additional
            // actions' own AdditionalActions are not walked.
            if (eaActionData.AdditionalActions != null)
            {
                foreach (var eaActionData2 in eaActionData.AdditionalActions)
                {
                    ApplyLocalizationVarToActionData(lVariables, eaActionData2);
                }
            }
        }
        // The ability's Actions and Conditions lists are iterated without a null check, so callers
        // must supply both.
        foreach (var eaConditionData in pAbilityData.Conditions)
        {
            ApplyLocalizationVarToConditionData(lVariables, eaConditionData);
        }
    }

    private static void ApplyLocalizationVarToActionData(List<string> lVariables, ActionData pAction)
    {
        // The action node itself and its four filters are each checked for links; null filters are
        // skipped by the overload below.
        ApplyLocalizationVarToTarget(lVariables, pAction);
        ApplyLocalizationVarToTarget(lVariables, pAction.ActionFilter);
        ApplyLocalizationVarToTarget(lVariables, pAction.AdditionalFilter);
        ApplyLocalizationVarToTarget(lVariables, pAction.TargetFilter);
        ApplyLocalizationVarToTarget(lVariables, pAction.TargetFilterAdditive);

        if (pAction.Conditions != null)
        {
            foreach (var eaCondition in pAction.Conditions)
            {
                ApplyLocalizationVarToConditionData(lVariables, eaCondition);
            }
        }
    }

    private static void ApplyLocalizationVarToConditionData(List<string> lVariables, ConditionData pConditionData)
    {
        ApplyLocalizationVarToTarget(lVariables, pConditionData.Filter);
        ApplyLocalizationVarToTarget(lVariables, pConditionData.FilterDataExtra);
    }

    /// <summary>
    /// Entry point for one node: a null node does nothing, otherwise its link list is applied with
    /// the node as the reflection root.
    /// </summary>
    private static void ApplyLocalizationVarToTarget(List<string> lVariables, ILocalizationVariableLink pSourceTarget)
    {
        if (null != pSourceTarget)
        {
            ApplyLocalizationVarToTarget(lVariables, pSourceTarget.LocalizationVarLink, pSourceTarget);
        }
    }

    private static void ApplyLocalizationVarToTarget(List<string> lVariables, List<LocalizationVarLinkData> lLinkData, object pSourceTarget)
    {
        if (null != lLinkData)
        {
            foreach (var eaLinkData in lLinkData)
            {
                ApplyLocalizationVarToTarget(lVariables, eaLinkData, pSourceTarget);
            }
        }
    }

    private static void ApplyLocalizationVarToTarget(List<string> lVariables, LocalizationVarLinkData pLinkData, object pSourceTarget)
    {
        int nLinkIndex = LocalizationVarLinkData.GetRealIndex(pLinkData, lVariables);
        // GetRealIndex maps the link to a position in lVariables; indexes at or past the end are
        // ignored.
        if (nLinkIndex < lVariables.Count)
        {
            string sVariable = lVariables[nLinkIndex];
            if (string.IsNullOrEmpty(sVariable) == false)
            {
                MethodInfo aMethodInfo = null;
                object pInvokeTarget;
                aMethodInfo = GetPropertyMethodSet(pSourceTarget, pLinkData.Field, out pInvokeTarget);
                if (null != aMethodInfo && null != pInvokeTarget)
                {
                    int nValue = 0;
                    // Text tags are stripped before parsing. For example, if stripping leaves "3",
                    // the setter receives 3, or -3 when Negative is set; text that still isn't an
                    // integer writes nothing.
                    if (int.TryParse(GameUtility.RemoveTextTags(sVariable), out nValue))
                    {
                        if (pLinkData.Negative)
                        {
                            nValue *= -1;
                        }
                        // The setter is invoked with a boxed int, so the target property must
                        // accept an int.
                        aMethodInfo.Invoke(pInvokeTarget, new object[] { nValue });
                    }
                }
            }
        }
    }

    public static MethodInfo GetPropertyMethodSet(object pSourceTarget, string sField, out object pInvokeTarget)
    {
        return GetPropertyMethod(pSourceTarget, sField, false, out pInvokeTarget);
    }

    public static MethodInfo GetPropertyMethodGet(object pSourceTarget, string sField, out object pInvokeTarget)
    {
        return GetPropertyMethod(pSourceTarget, sField, true, out pInvokeTarget);
    }

    /// <summary>
    /// Resolves a dotted path such as "A.B.C": get_A and then get_B are invoked to walk from
    /// pSourceTarget to the inner object, and the get_C or set_C method is looked up on the final
    /// type. Lookup by name alone only finds public methods.
    /// </summary>
    private static MethodInfo GetPropertyMethod(object pSourceTarget, string sField, bool bGetter, out object pInvokeTarget)
    {
        MethodInfo aMethodInfo = null;
        Type aType = pSourceTarget.GetType();
        pInvokeTarget = pSourceTarget;
        string[] lSplit = sField.Split('.');
        for (int nSplit = 0; nSplit < lSplit.Length; nSplit++)
        {
            bool bLastField = (lSplit.Length - 1) == nSplit;
            string curSplit = lSplit[nSplit];
            if (bLastField)
            {
                if (bGetter)
                {
                    aMethodInfo = aType.GetMethod("get_" + curSplit);
                }
                else
                {
                    aMethodInfo = aType.GetMethod("set_" + curSplit);
                }
            }
            else
            {
                // If an intermediate getter is missing, the type and target stay unchanged and the
                // remaining segments are looked up on the current object.
                MethodInfo aParentMethod = aType.GetMethod("get_" + curSplit);
                if (null != aParentMethod)
                {
                    aType = aParentMethod.ReturnType;
                    // Once a getter returns null, the target stays null and later getters are
                    // skipped, so the caller's null check on pInvokeTarget prevents the write.
                    if (null != pInvokeTarget)
                    {
                        pInvokeTarget = aParentMethod.Invoke(pInvokeTarget, null);
                    }

                }
            }
        }

        return aMethodInfo;
    }
}
