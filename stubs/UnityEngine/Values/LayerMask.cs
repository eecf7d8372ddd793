// Unity engine stand-in: LayerMask (layer names; only Unity's built-in layers exist here).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        private static readonly string[] s_BuiltinLayers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_BuiltinLayers, layerName);
        }
    }
}
