using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ
{
    // No art ships here: every piece of art shows the blank placeholder.
    public static class ArtManager
    {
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

        public static Texture2DRequest RequestRawImageSprite(string sArtId, RawImage pImage, string sPath)
        {
            Initialize();
            if (pImage != null)
            {
                pImage.texture = s_pPlaceholder;
            }
            return new Texture2DRequest();
        }
    }
}
