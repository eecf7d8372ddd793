/*
 * Loads a splash background once the splash database is ready. Start polls every frame until the
 * database returns a non-empty list and a random entry, then SetRandomSplashScreen asks ArtManager
 * to load that entry's art into the serialized RawImage. SetRandomSplashScreen can draw its own
 * random list entry when given none, though Start only calls it with one.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

public class RandomizeSplashScreen : MonoBehaviour
{
    private const string SPLASH_SCREEN_BUNDLE_PATH = "Background/";
    private const MTGPQ.Data.TextureSizeType SPLASH_SCREEN_TEXTURE_TYPE = MTGPQ.Data.TextureSizeType.SplashScreen;

    [SerializeField] private RawImage m_pRawImage;

    #region Unity Callbacks
    protected virtual IEnumerator Start()
    {
        ISplashScreenDatabase pDB = ApplicationContextProxy.StaticDatabaseLocator.Get<ISplashScreenDatabase>();

        List<SplashScreenData> lSplashScreens = null;
        SplashScreenData pRandomSplashScreenData = null;

        // Wait till database is ready
        do
        {
            lSplashScreens = pDB.GetSplashScreens();
            pRandomSplashScreenData = pDB.GetRandomSplashData();
            // Yields a frame between polls; if the database never fills, the coroutine keeps
            // polling and no image is requested.
            yield return null;
        }
        while(lSplashScreens == null || lSplashScreens.Count <= 0 || pRandomSplashScreenData == null);

        SetRandomSplashScreen(pRandomSplashScreenData, lSplashScreens, m_pRawImage);    
    }
    #endregion

    private void SetRandomSplashScreen(SplashScreenData pRandomSplashScreenData, List<SplashScreenData> lSplashScreens, RawImage pRawImage)
    {
        // Select random splash screen if random splash screen data is null
        if(lSplashScreens != null && lSplashScreens.Count > 0 && pRandomSplashScreenData == null)
        {
            // Random.Range with int bounds excludes the maximum, so a list of 3 gives index 0, 1
            // or 2.
            int nRandomIndex = Random.Range(0, lSplashScreens.Count);
            pRandomSplashScreenData = lSplashScreens[nRandomIndex];
        }

        // Request for splash screen 
        if(pRandomSplashScreenData != null)
        {
            // Prefixes the folder, e.g. an AssetId of abc gives Background/abc.
            string sBundlePath = SPLASH_SCREEN_BUNDLE_PATH + pRandomSplashScreenData.AssetId;
            ArtManager.RequestFramedRawImage(pRandomSplashScreenData.AssetId, sBundlePath, m_pRawImage, pRandomSplashScreenData.RectData, SPLASH_SCREEN_TEXTURE_TYPE, false, null);
        }        
    }
}
