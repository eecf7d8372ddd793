/*
 * Shows a team's art, localized name and background color from TeamDisplayData, skipping any part
 * whose reference is unset. The art is loaded through a request that is kept, so it can be
 * cancelled when new data arrives or the object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MTGPQ.Data;
using Lorrorio.Localization;

public class TeamDisplayView : MonoBehaviour
{
    [SerializeField]
    private RawImage m_pTeamRawImage;
    [SerializeField]
    private TextMeshProUGUI m_pTeamText;
    [SerializeField]
    private Image m_pBackground;

    private MTGPQ.ArtManager.Texture2DRequest m_pTeamRawImageRequest;

    public void SetData(TeamDisplayData pData)
    {
        // Any pending art request is cancelled first, so only the latest request stays pending.
        CancelTeamRawImageRequest();

        if (m_pTeamRawImage != null)
            m_pTeamRawImageRequest = MTGPQ.ArtManager.RequestRawImageSprite(pData.RewardArtId, m_pTeamRawImage, pData.RewardBundleName);
        if (m_pTeamText != null)
        {
            string sText = Localization.GetString(pData.NameLocalizationKey);
            m_pTeamText.text = sText;
        }
        if (m_pBackground != null)
        {
            Color ptColor = pData.TeamColor.ToColor();
            m_pBackground.color = ptColor;
        }
    }

    /// <summary>
    /// Disabling drops the pending art request. Nothing here restarts it, so SetData must be called
    /// again to load the art.
    /// </summary>
    protected virtual void OnDisable()
    {
        CancelTeamRawImageRequest();
    }

    private void CancelTeamRawImageRequest()
    {
        if (m_pTeamRawImageRequest != null)
        {
            m_pTeamRawImageRequest.Cancel();
            m_pTeamRawImageRequest = null;
        }
    }
}
