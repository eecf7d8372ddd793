/*
 * Maps string keys to gradients set up in the serialized list and builds a texture for each one
 * when it is first requested. InitializeCache must run before any lookup, or the getters log an
 * error and return null. Textures are 256 by 2, left to right. DestroyCache destroys the textures
 * that were built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace MTGPQ.UI {
    [System.Serializable]
    public class GradientProvider {

        [SerializeField]
        List<GradientInfo> _gradientInfos;

        Dictionary<string, GradientInfo> _gradientCache;

        /// <summary>
        /// Because this is a struct, the dictionary stores copies, which is why GetGradientTexture
        /// writes the entry back after building a texture.
        /// </summary>
        [System.Serializable]
        struct GradientInfo {
            public string GradientKey;
            public Gradient Gradient;
        
            Texture2D _texture;
            public Texture2D Texture {
                get {
                    if (_texture == null) {
                        GenerateTexture();
                    }

                    return _texture;
                }
            }
            
            private void GenerateTexture() {                
                _texture = GradientGenerator.GenerateGradient(Gradient, 256, 2, GradientGenerator.Orientation.Left_To_Right);
            }

            public void DestroyTexture() {
                UnityEngine.Object.Destroy(_texture);
            }
        }
        

        public void InitializeCache(bool force) {
            // Without force, a second call does nothing; with force, the dictionary is cleared and
            // refilled from the serialized list.
            if (!force && _gradientCache != null)
                return;

            if (_gradientCache == null) {
                _gradientCache = new Dictionary<string, GradientInfo>();
            }

            _gradientCache.Clear();

            for (int i = 0; i < _gradientInfos.Count; i++) {
                // Dictionary.Add throws on a duplicate key, so every GradientKey in the list must
                // be unique.
                _gradientCache.Add(_gradientInfos[i].GradientKey, _gradientInfos[i]);
            }

        }

        public Gradient GetGradient(string key) {
            if (_gradientCache == null) {
                Debug.LogError("Cache not initialized");
                return null;
            }

            // The dictionary indexer throws KeyNotFoundException for a key that is not in the
            // list.
            return _gradientCache[key].Gradient;
        }

        public Texture2D GetGradientTexture(string key) {
            if (_gradientCache == null) {
                Debug.LogError("Cache not initialized");
                return null;
            }

            GradientInfo info = _gradientCache[key];
            Texture2D texture = info.Texture;
            // Storing the modified copy keeps the generated texture, so later calls reuse it and
            // do not build it again.
            _gradientCache[key] = info;
            return texture;
        }

        public void DestroyCache() {
            if (_gradientCache == null)
                return;

            foreach (GradientInfo info in _gradientCache.Values) {
                info.DestroyTexture();
            }
        }
    }
}
