/*
 * A color slot for the color challenge objective. SetColor tints the serialized Image, and
 * PlayColorUnlock starts the unlock tween group. Each call does nothing when its inspector
 * reference is left unassigned.
 */
namespace MTGPQ.View
{
	using UnityEngine;
    using UnityEngine.UI;
    using Lorrorio.Tween;

    public class UGUIEncounterObjectiveColorView : MonoBehaviour
    {
        #region Inspector Variables
        [SerializeField] private Image _color = null;
        [SerializeField] [ShowName] private TweenGroup _colorUnlock = null;
        #endregion

        #region Public API
        public void SetColor(Color newColor)
        {
            if (_color != null)
            {
                _color.color = newColor;
            }
        }

        public void PlayColorUnlock()
        {
            if (_colorUnlock != null)
            {
                _colorUnlock.PlayGroup();
            }
        }
        #endregion
    }
}
