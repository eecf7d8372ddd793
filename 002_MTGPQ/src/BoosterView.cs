/*
 * Shows a booster or a salvage pack from a BoosterOpeningDefinition. Setup first cancels earlier
 * texture requests, then requests the background and, for a booster, the top and middle icons.
 * Each image is shown only once its request reports done. A salvage pack instead shows one rarity
 * marker, a rarity-tinted background and format styling. OnDisable cancels outstanding requests
 * and hides the images, and Awake runs it so every image starts hidden.
 */
using TMPro;
using static MTGPQ.ArtManager;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

public class BoosterView : MonoBehaviour
{
    public RawImage Background;
    public TextMeshProUGUI BoosterCount;

    [Header("Booster")]
    public GameObject m_pBoosterContent;
    public RawImage TopIcon;
    public RawImage MiddleIcon;

    [Header("Salvage")]
    public GameObject m_pSalvageContent;
    public GameObject[] m_vRarity;
    [SerializeField] TextMeshProUGUI _formatSeriesText;
    [SerializeField] RawImage m_imageRepresentation;

    /// <summary>
    /// These handles are kept so a later Setup or OnDisable can cancel them, and each is null when
    /// nothing is pending.
    /// </summary>
    private Texture2DRequest _backgroundRequest;
    private Texture2DRequest _topIconRequest;
    private Texture2DRequest _middleIconRequest;

    private void Awake()
    {
        OnDisable();
    }

    public void Setup(BoosterOpeningDefinition definition)
    {
        // Resetting first cancels any requests from a previous definition and hides all images
        // before new requests start.
        OnDisable();

        if (Background != null)
        {
            // RequestBackground may return null, and in that case the background stays hidden.
            _backgroundRequest = definition.RequestBackground(Background);
            if (_backgroundRequest != null)
            {
                _backgroundRequest.MakePersist();
                _backgroundRequest.AddOnDone((tex) =>
                {
                    Background.gameObject.SetActive(true);
                });
            }
        }

        if (definition.IsSalvage())
        {
            if (m_pSalvageContent != null)
                m_pSalvageContent.SetActive(true);
            if (m_pBoosterContent != null)
                m_pBoosterContent.SetActive(false);

            SetRarity(definition.GetRarity());
            SetFormat(definition.GetFormatType());
        }
        else
        {
            if (m_pSalvageContent != null)
                m_pSalvageContent.SetActive(false);
            if (m_pBoosterContent != null)
                m_pBoosterContent.SetActive(true);

            _topIconRequest = definition.RequestIconTop(TopIcon);
            if (_topIconRequest != null)
            {
                _topIconRequest.MakePersist();
                _topIconRequest.AddOnDone((tex) =>
                {
                    TopIcon.gameObject.SetActive(true);
                });
            }

            _middleIconRequest = definition.RequestIconMiddle(MiddleIcon);
            if (_middleIconRequest != null)
            {
                _middleIconRequest.MakePersist();
                _middleIconRequest.AddOnDone((tex) =>
                {
                    MiddleIcon.gameObject.SetActive(true);
                });
            }

            // A booster background is left untinted, while a salvage background gets its rarity
            // color from SetRarity.
            if (Background != null)
            {
                this.Background.color = Color.white;
            }
        }
    }

    public void SetFormat(FormatType eFormatType)
    {
        // The factory is looked up in the scene on every call, and if none exists the format
        // styling is left unchanged.
        FontSettingFactory _fontSettingFactory = FindObjectOfType<FontSettingFactory>();
        if (_fontSettingFactory != null)
        {
            _fontSettingFactory.GetSettingsForFormat(eFormatType).Apply(_formatSeriesText, m_imageRepresentation);
        }
    }

    protected void SetRarity(Rarity eRarity)
    {
        if (m_vRarity != null)
        {
            // Only the marker whose index equals the enum value is active. A rarity that casts to
            // 2 activates only m_vRarity[2], and a value outside the array leaves every marker
            // hidden.
            int iRarity = (int)eRarity;
            for (int iIndex = 0; iIndex < m_vRarity.Length; iIndex++)
            {
                if (m_vRarity[iIndex] != null)
                    m_vRarity[iIndex].SetActive(iIndex == iRarity);
            }
        }

        if (Background != null)
        {
            Background.color = IconFactory.Instance.GetRarityColor(eRarity);
        }
    }

    public void OnDisable()
    {
        if (_backgroundRequest != null)
        {
            _backgroundRequest.Cancel();
            _backgroundRequest = null;
        }
        if (_topIconRequest != null)
        {
            _topIconRequest.Cancel();
            _topIconRequest = null;
        }
        if (_middleIconRequest != null)
        {
            _middleIconRequest.Cancel();
            _middleIconRequest = null;
        }

        if (Background != null)
        {
            Background.gameObject.SetActive(false);
        }
        if (TopIcon != null)
        {
            TopIcon.gameObject.SetActive(false);
        }
        if (MiddleIcon != null)
        {
            MiddleIcon.gameObject.SetActive(false);
        }
    }
}
