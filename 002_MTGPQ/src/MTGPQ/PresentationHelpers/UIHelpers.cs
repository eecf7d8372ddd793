/*
 * Writes an object's ToString into a TextMeshPro label, doing nothing when either the label or the
 * value is null.
 */
using UnityEngine;
using TMPro;
using MTGPQ.Service;
namespace MTGPQ.PresentationHelpers
{
    public static class UIHelpers
    {
        public static void Text_SetText(TextMeshProUGUI text,object content)
        {
            if (text == null || content == null)
            {
                return;
            }
            text.text = content.ToString();
        }
    }
}
