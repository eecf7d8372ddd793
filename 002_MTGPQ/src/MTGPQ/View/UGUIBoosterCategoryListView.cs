// Plain stand-in of the vault's list of categories: no prefab nor scroll view here; it keeps one category view per category.
using System.Collections.Generic;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIBoosterCategoryListView : MonoBehaviour
    {
        private readonly List<UGUIBoosterCategoryView> _views = new List<UGUIBoosterCategoryView>();

        public void LoadCategories(List<ProductCategory> categories)
        {
            foreach (UGUIBoosterCategoryView view in _views)
            {
                Destroy(view.gameObject);
            }
            _views.Clear();
            foreach (ProductCategory category in categories)
            {
                GameObject go = new GameObject(category.Id);
                go.transform.SetParent(transform, false);
                UGUIBoosterCategoryView view = go.AddComponent<UGUIBoosterCategoryView>();
                view.LoadContent(category);
                _views.Add(view);
            }
        }

        public UGUIBoosterCategoryView GetCategoryViewById(string id)
        {
            return _views.Find(v => v.Category.Id == id);
        }

        public void ScrollToCategoryView(UGUIBoosterCategoryView view)
        {
        }

        public void DisableCategoryScrolling(bool bDisable)
        {
        }

        public void DisableOpenCategory(bool bDisable)
        {
        }
    }
}
