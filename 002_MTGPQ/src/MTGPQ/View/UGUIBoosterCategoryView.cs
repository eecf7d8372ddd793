// Plain stand-in of the vault's category view: its prefab and art are not written; it keeps the category it shows.
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIBoosterCategoryView : MonoBehaviour
    {
        public ProductCategory Category { get; private set; }

        public void LoadContent(ProductCategory category)
        {
            Category = category;
        }

        public void OnExpandToggle(bool bExpanded)
        {
        }

        // Hides the category's info button (the prefab's): nothing is drawn here
        public void HideInfo()
        {
        }
    }
}
