/*
 * Every frame, in edit mode as well, sets the attached LayoutElement's minimum width and height to
 * the screen's pixel size; the component is fetched in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent( typeof( LayoutElement ) )]
public class FullscreenLayoutElement : MonoBehaviour
{
    private LayoutElement _layoutElement;

    private void OnEnable()
    {
        _layoutElement = GetComponent<LayoutElement>();
    }

    private void Update()
    {
        _layoutElement.minWidth = Screen.width;
        _layoutElement.minHeight = Screen.height;
    }
}
