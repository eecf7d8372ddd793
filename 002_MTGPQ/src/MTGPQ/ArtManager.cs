using System;
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ
{
    // No art ships here: every piece of art shows the blank placeholder.
    public static class ArtManager
    {
        private const string kCardArtSubPath = "CardArt/";
        private const string kPlaneswalkerArtSubPath = "PlaneswalkerArt/";

        private static Texture2D s_pPlaceholder;

        public static void Initialize()
        {
            if (s_pPlaceholder == null)
            {
                s_pPlaceholder = new Texture2D(1, 1);
            }
        }

        // Drops the art loaded so far: here only the placeholder, made again by Initialize
        public static void ClearCache()
        {
            s_pPlaceholder = null;
        }

        // A request of a piece of art: done at once, with the placeholder
        public class Texture2DRequest
        {
            public Texture2DRequest(string sArtId, string sPath, bool bPersist, Action<Texture2D> pOnDone = null)
            {
                Initialize();
                if (pOnDone != null)
                {
                    pOnDone(s_pPlaceholder);
                }
            }

            public bool IsDone
            {
                get { return true; }
            }

            public void AddOnDone(Action<Texture2D> pOnDone)
            {
                pOnDone(s_pPlaceholder);
            }

            // Nothing loaded is dropped here
            public void MakePersist()
            {
            }

            public void Cancel()
            {
            }

            // A request done or cancelled (all are done at once here)
            public bool DoneOrCancelled
            {
                get { return IsDone; }
            }
        }

        // A card's art lies in the folder of its card set (its series)
        public static string GetCardArtPath(CardData cardData, CardArtData artData)
        {
            return GetCardArtPath(cardData.Series.ToString(), artData.ArtId);
        }

        public static string GetCardArtPath(string sSetCode, string sArtId)
        {
            return kCardArtSubPath + sSetCode + "/" + sArtId;
        }

        // A planeswalker's art lies in the folder of its series
        public static string GetPlaneswalkerArtPath(SeriesType eSeries, string sArtId)
        {
            return kPlaneswalkerArtSubPath + eSeries + "/" + sArtId;
        }

        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath)
        {
            Initialize();
            if (pImage != null)
            {
                pImage.texture = s_pPlaceholder;
            }
            return new Texture2DRequest(sArtId, sPath, false);
        }

        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath, Color tint)
        {
            if (pImage != null)
            {
                pImage.color = tint;
            }
            return RequestRawImageSprite(sArtId, pImage, sPath);
        }

        // The image takes the first color while the art loads and the second once it is there: here at once
        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath, Color loadingTint, Color loadedTint)
        {
            return RequestRawImageSprite(sArtId, pImage, sPath, loadedTint);
        }

        // The art framed by the rect: here the placeholder, whole
        public static Texture2DRequest RequestFramedRawImage(CardArtData pArtData, string sPath, RawImage pImage, RectData pRect)
        {
            return RequestRawImageSprite(pArtData.ArtId, pImage, sPath);
        }

        public static Texture2DRequest RequestFramedRawImage(string sArtId, string sPath, RawImage pImage, RectData pRect, TextureSizeType eSizeType, bool bPersist, Action pOnDone)
        {
            Texture2DRequest pRequest = RequestRawImageSprite(sArtId, pImage, sPath);
            if (pOnDone != null)
            {
                pOnDone();
            }
            return pRequest;
        }

        // The art framed by the rect inside the mask of that size: here the placeholder, whole
        public static Texture2DRequest RequestRawImageTextureWithMask(CardArtData pArtData, RawImage pImage, RectTransform tMask, Vector2 vSize, RectData pRect, string sPath, Action pOnDone = null)
        {
            return RequestFramedRawImage(pArtData.ArtId, sPath, pImage, pRect, pArtData.TextureSizeRefType, false, pOnDone);
        }

        // Frames the art shown by the image to the rect: the placeholder has no size to frame
        public static void SetMaskingSize(Rect rect, RawImage pImage, TextureSizeType eSizeType)
        {
        }

        // The art, then the action once it is there: here at once
        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath, Action pOnDone)
        {
            Texture2DRequest pRequest = RequestRawImageSprite(sArtId, pImage, sPath);
            if (pOnDone != null)
            {
                pOnDone();
            }
            return pRequest;
        }

        // The art set on the image, as a coroutine: the raw image takes the placeholder at once, an image keeps its sprite (the art is not here)
        public static System.Collections.IEnumerator SetImageTexture(string sArtId, RawImage pImage, string sPath)
        {
            RequestRawImageSprite(sArtId, pImage, sPath);
            yield break;
        }

        public static System.Collections.IEnumerator SetImageTexture(string sArtId, Image pImage, string sPath)
        {
            yield break;
        }
    }
}
