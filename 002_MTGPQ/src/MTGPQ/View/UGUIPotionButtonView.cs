/*
 * Updates a label with the player's remaining potion count, shown as "x" plus the number. Each
 * frame it polls the user profile and rewrites the text only when the count has changed.
 */
using MTGPQ.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    /// <summary>
    /// View affichant le nombre de potions restantes sur le bouton
    /// </summary>
    public class UGUIPotionButtonView : MonoBehaviour
    {
        #region SerializeFields

        [SerializeField]
        private Text _potionText = null;

        #endregion SerializeFields

        #region Fields
        
        /// <summary>
        /// Starts at -1 so the first Update writes the label, unless the profile count is also -1.
        /// </summary>
        private int _potionCount = -1;

        #endregion Fields

        #region Methods
        
        private void Update()
        {
            // For example, if the count drops from 3 to 2, this branch runs once and the label
            // reads "x2".
            if(_potionCount != ApplicationContextProxy.UserProfile.PotionsRemaining)
            {
                _potionCount = ApplicationContextProxy.UserProfile.PotionsRemaining;
                _potionText.text = string.Format("x{0}", _potionCount.ToString());
            }
        }

        #endregion Methods
    }
}
