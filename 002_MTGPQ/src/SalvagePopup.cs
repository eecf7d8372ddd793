/*
 * Runs the salvage popup where the player picks a booster's format, rarity and color. Setup fills
 * three selection lists, wires each entry's button to the SalvageController and caches the entry
 * components. UpdateCurent then marks the current choice and shows, for each entry, how the total
 * cost would change if only that option were switched. The Show methods choose the visible panel,
 * and the info panel doubles as a tutorial screen. Setup must run before UpdateCurent, because the
 * cached lists start empty.
 */
using Lorrorio.UI;

using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;

using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class SalvagePopup : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _title;

    [SerializeField]
    private GameObject _popupRoot;

    [SerializeField]
    private GameObject _infoPopup;

    [SerializeField]
    private GameObject _infoTutorialButton;

    [SerializeField]
    private GameObject _infoCloseButton;

    [SerializeField]
    private GameObject m_pFaqButton;

    [SerializeField]
    private GameObject _customizationsRoot;

    [SerializeField]
    private GameObject _formatPopup;

    [SerializeField]
    private UISelectionList _formatPopupList;

    [SerializeField]
    private GameObject _rarityPopup;

    [SerializeField]
    private UISelectionList _rarityPopupList;

    [SerializeField]
    private GameObject _colorPopup;

    [SerializeField]
    private UISelectionList _colorPopupList;

    [SerializeField]
    private GameObject[] m_vHiddenInTutorial;

    /// <summary>
    /// Set in Setup. The click handlers read this field at click time, so they reach the controller
    /// from the latest Setup.
    /// </summary>
    private SalvageController _controller;

    /// <summary>
    /// Entry components cached by the last Setup; UpdateCurent walks these on each refresh.
    /// </summary>
    private readonly List<FormatSelectionItem> _formatItems = new List<FormatSelectionItem>();

    private readonly List<RaritySelectionItem> _rarityItems = new List<RaritySelectionItem>();

    private readonly List<ColorSelectionItem> _colorItems = new List<ColorSelectionItem>();

    public void Setup(List<FormatType> formats, List<Rarity> rarities, List<ManaColor> colors, FontSettingFactory fontSettingFactory, SalvageController controller)
    {
        _controller = controller;

        {
            _formatPopupList.Show(formats);
            // Cleared before refilling so that a second Setup does not keep entries from an
            // earlier list.
            _formatItems.Clear();
            List<UISelectionListItem> items = _formatPopupList.GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                UISelectionListItem item = items[i];
                FormatSelectionItem s = item.GetComponent<FormatSelectionItem>();
                // item.data is cast back to FormatType, matching the list passed to Show.
                s.Setup((FormatType)item.data, fontSettingFactory);
                _formatItems.Add(s);
                Button b = s.GetComponent<Button>();
                // Removing earlier listeners keeps a reused button from firing several controller
                // calls after repeated Setup calls.
                b.onClick.RemoveAllListeners();
                // item is declared inside the loop, so each lambda captures its own entry rather
                // than the last one.
                b.onClick.AddListener(() => { _controller.SetFormat((FormatType)item.data); });
            }
        }
        {
            _rarityPopupList.Show(rarities);
            _rarityItems.Clear();
            List<UISelectionListItem> items = _rarityPopupList.GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                UISelectionListItem item = items[i];
                RaritySelectionItem s = item.GetComponent<RaritySelectionItem>();
                s.Setup((Rarity)item.data);
                _rarityItems.Add(s);
                Button b = s.GetComponent<Button>();
                b.onClick.RemoveAllListeners();
                b.onClick.AddListener(() => { _controller.SetRarity((Rarity)item.data); });
            }
        }
        {
            _colorPopupList.Show(colors);
            _colorItems.Clear();
            List<UISelectionListItem> items = _colorPopupList.GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                UISelectionListItem item = items[i];
                ColorSelectionItem s = item.GetComponent<ColorSelectionItem>();
                s.Setup((ManaColor)item.data);
                _colorItems.Add(s);
                Button b = s.GetComponent<Button>();
                b.onClick.RemoveAllListeners();
                b.onClick.AddListener(() => { _controller.SetColor((ManaColor)item.data); });
            }
        }
    }

    public void UpdateCurent(FormatType format, Rarity rarity, ManaColor color, bool noDuplicates, int totalCost)
    {
        {
            for (int i = 0; i < _formatItems.Count; i++)
            {
                FormatSelectionItem item = _formatItems[i];
                item.SetSelected(item.Format == format);

                // Each row's cost is the booster cost with only that row's option swapped in. For
                // example, with totalCost 100 and a format costing 120, that row shows "+20" in
                // the positive color.
                int cost = SalvageController.GetBoosterCost(item.Format, color, rarity, noDuplicates, false);
                // Format rows price in their own format's currency, while the rarity and color
                // rows below use the currency of the current format.
                item.SetCurrency(cost, cost - totalCost, GameUtility.GetFormatCurrency(item.Format));
            }
        }

        {
            for (int i = 0; i < _rarityItems.Count; i++)
            {
                RaritySelectionItem item = _rarityItems[i];
                item.SetSelected(item.Rarity == rarity);

                int cost = SalvageController.GetBoosterCost(format, color, item.Rarity, noDuplicates, false);
                item.SetCurrency(cost, cost - totalCost, GameUtility.GetFormatCurrency(format));
            }
        }

        {
            for (int i = 0; i < _colorItems.Count; i++)
            {
                ColorSelectionItem item = _colorItems[i];
                item.SetSelected(item.Color == color);

                int cost = SalvageController.GetBoosterCost(format, item.Color, rarity, noDuplicates, false);
                item.SetCurrency(cost, cost - totalCost, GameUtility.GetFormatCurrency(format));
            }
        }
    }

    public void ShowFormatPopup()
    {
        // Each picker method turns on the shared root and one of the three picker panels, and
        // hides the other two and the info panel.
        _title.text = Lorrorio.Localization.Localization.GetString("Crafting_Popup_Format");

        _popupRoot.SetActive(true);
        _customizationsRoot.SetActive(true);
        _formatPopup.SetActive(true);
        _rarityPopup.SetActive(false);
        _colorPopup.SetActive(false);
        _infoPopup.SetActive(false);
    }

    public void ShowRarityPopup()
    {
        _title.text = Lorrorio.Localization.Localization.GetString("Crafting_Popup_Rarity");

        _popupRoot.SetActive(true);
        _customizationsRoot.SetActive(true);
        _formatPopup.SetActive(false);
        _rarityPopup.SetActive(true);
        _colorPopup.SetActive(false);
        _infoPopup.SetActive(false);
    }

    public void ShowColorPopup()
    {
        _title.text = Lorrorio.Localization.Localization.GetString("Crafting_Popup_Color");

        _popupRoot.SetActive(true);
        _customizationsRoot.SetActive(true);
        _formatPopup.SetActive(false);
        _rarityPopup.SetActive(false);
        _colorPopup.SetActive(true);
        _infoPopup.SetActive(false);
    }

    public void ShowInfoPopup(bool asTutorial)
    {
        _popupRoot.SetActive(true);
        // Hides the whole customization area, so the info panel is the only content shown.
        _customizationsRoot.SetActive(false);
        _formatPopup.SetActive(false);
        _rarityPopup.SetActive(false);
        _colorPopup.SetActive(false);
        _infoPopup.SetActive(true);
        // In tutorial mode only the tutorial button shows; the close and FAQ buttons appear only
        // outside the tutorial.
        _infoTutorialButton.SetActive(asTutorial);
        _infoCloseButton.SetActive(!asTutorial);
        m_pFaqButton.SetActive(!asTutorial);

        // Null entries are skipped. The rest are hidden during the tutorial and shown again
        // otherwise.
        foreach (GameObject item in m_vHiddenInTutorial)
        {
            if (item != null)
            {
                item.SetActive(!asTutorial);
            }
        }
    }
}
