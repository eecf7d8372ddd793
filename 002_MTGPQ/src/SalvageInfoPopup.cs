/*
 * Backs the salvage info screen. SetupCardSets adds one set view per card set in the player's
 * collection and splits them into two lists by the currency each set salvages into. OnClickHelp
 * opens either a Helpshift ticket or a help web page, depending on a configuration flag.
 */
using Lorrorio.Core;

using MTGPQ;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;

using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class SalvageInfoPopup : MonoBehaviour
{
    [SerializeField]
    private SalvageSetView _setPrefab;

    [SerializeField]
    private Transform _standardRoot;

    [SerializeField]
    private Transform _legacyRoot;

    [SerializeField]
    private VerticalLayoutGroup _layoutRoot;

    [SerializeField]
    private TextMeshProUGUI m_labelHelpLink;

    private void Awake()
    {
    }

    protected void SetupCardSets()
    {
        List<CardSet> sets = ApplicationContextProxy.UserProfile.Collection.GetAllCardSets();
        for (int i = 0; i < sets.Count; i++)
        {
            SalvageSetView item = null;

            // Basic-currency sets go under the legacy root and Premium ones under the standard
            // root. Sets with any other currency get no view.
            switch (sets[i].SalvagingCurrency)
            {
                case CurrencyType.Basic:
                    item = Instantiate(_setPrefab, _legacyRoot, false);
                    break;

                case CurrencyType.Premium:
                    item = Instantiate(_setPrefab, _standardRoot, false);
                    break;
            }

            if (item != null)
            {
                item.Setup(sets[i]);
            }
        }

        // Recomputes the vertical layout after the new children are added, so their positions take
        // them into account.
        _layoutRoot.SetLayoutVertical();
    }

    public void OnClickHelp()
    {
        // check if helpshift is used
        bool helpshiftEnabled = false;
        {
            // A missing configuration value counts as disabled.
            helpshiftEnabled = GameUtility.GetConfigurationValueBool(Constants.kHelpshiftEnabledKey, false);
        }

        if (helpshiftEnabled)
        {
            SingletonBehaviour<HelpshiftkManager>.Instance.OpenSingleTicket(Constants.kHelpshiftBoosterCraftingTicket);
        }
        else
        {
            // The pattern match also rejects a null URL, so nothing opens when no help page is
            // configured.
            if (ApplicationContextProxy.StaticDatabaseLocator.Get<ISalvageDatabase>().GetFrontendSalvageData().HelpUrl is string url && !string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }
        }
    }
}
