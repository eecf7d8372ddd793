using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ
{
    // No art ships here: every piece of art shows the blank placeholder.
    public static class ArtManager
    {
        private const string kCardArtSubPath = "CardArt/";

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
            public void Cancel()
            {
            }
        }

        // A card's art lies in the folder of its card set (its series)
        public static string GetCardArtPath(CardData cardData, CardArtData artData)
        {
            return kCardArtSubPath + cardData.Series + "/" + artData.ArtId;
        }

        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath)
        {
            Initialize();
            if (pImage != null)
            {
                pImage.texture = s_pPlaceholder;
            }
            return new Texture2DRequest();
        }

        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath, Color tint)
        {
            if (pImage != null)
            {
                pImage.color = tint;
            }
            return RequestRawImageSprite(sArtId, pImage, sPath);
        }
    }
}
