/*
 * Copies this object's LayoutElement values (ignoreLayout and the min, preferred and flexible
 * sizes) to the nearest LayoutElement on an ancestor each time this component is enabled, in edit
 * mode too. Later edits to this element are copied only on the next enable.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent(typeof(LayoutElement))]
public class LayoutElementForwarder : MonoBehaviour
{
    private LayoutElement _self;
    private LayoutElement _parent;
    
    private void Awake()
    {
        _self = GetComponent<LayoutElement>();
    }

    private void OnEnable()
    {
        // The search begins on the parent itself, so this object's own LayoutElement is never the
        // one found.
        _parent = transform.parent.gameObject.GetComponentInParent<LayoutElement>();
        if (_parent != null)
        {
            _parent.ignoreLayout = _self.ignoreLayout;
            _parent.preferredHeight = _self.preferredHeight;
            _parent.preferredWidth = _self.preferredWidth;
            _parent.minHeight = _self.minHeight;
            _parent.minWidth = _self.minWidth;
            _parent.flexibleHeight = _self.flexibleHeight;
            _parent.flexibleWidth = _self.flexibleWidth;
        }
    }

    private void OnDisable()
    {
        _parent = null;
    }
}
