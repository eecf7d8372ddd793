/*
 * Moves this object back to first sibling after each frame's updates.
 */
using UnityEngine;

public class ForceFirstSibling : MonoBehaviour
{
    void LateUpdate()
    {
        if (transform.GetSiblingIndex() != 0)
        {
            this.transform.SetAsFirstSibling();
        }
    }
}
