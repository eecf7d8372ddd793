using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    /// <summary>
    /// Contains methods which are responsible for the logic of each deckColorBox.
    /// </summary>
    public class UGUIDeckColorView : MonoBehaviour
    {
        [SerializeField]
        private Image _bg;

       
        /// <summary>
        /// Tints the background image; each instance is one mana color swatch.
        /// </summary>
        public void SetDeckColor(Color color)
        {
            _bg.color = color;
        }
    }
}
