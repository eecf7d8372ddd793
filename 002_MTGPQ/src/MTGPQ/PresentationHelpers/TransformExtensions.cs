/*
 * An extension method that leaves only the named direct child of a Transform active: it
 * deactivates every other direct child and activates the named one, changing only those whose
 * state differs.
 */
using UnityEngine;

namespace MTGPQ.PresentationHelpers
{
    public static class TransformExtensions
    {
        public static void SelectChild(this Transform thisObject, string name)
        {
            Transform child = thisObject.Find(name);
            for (int i = 0; i < thisObject.childCount; i++)
            {
                Transform grandchild = thisObject.GetChild(i);
                if (child != grandchild && grandchild.gameObject.activeSelf)
                    grandchild.gameObject.SetActive(false);
            }

            if (!child.gameObject.activeSelf)
                child.gameObject.SetActive(true);
        }
    }
}
