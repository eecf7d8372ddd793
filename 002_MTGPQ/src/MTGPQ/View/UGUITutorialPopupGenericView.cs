// Plain stand-in of the tutorial's popup view: its prefab is not written; its approval completes it.
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.View
{
    public class UGUITutorialPopupGenericView : MonoBehaviour
    {
        public UnityEvent Completed = new UnityEvent();

        public bool HasApprovalPopup { get; set; }

        public void SetTitle(string sTitleKey, object[] vParams)
        {
        }

        public void SetText(string sTextKey, object[] vParams)
        {
        }

        public void OnApprovalClicked()
        {
            Completed.Invoke();
        }
    }
}
