using UnityEngine;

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
    }
}
