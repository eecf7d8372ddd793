/*
 * A card-zone menu view that holds a hand view set from outside, can pin itself to the left or
 * right screen edge, and can show that hand.
 */
using UnityEngine;

namespace MTGPQ.View
{
    public class UGUIZoneView : MenuViewBase
    {
        #region Private members
        UGUICardHandViewBase _handView;
		#endregion

		#region Properties
		public UGUICardHandViewBase    HandView             { get { return _handView; } set { _handView = value; } }
        #endregion

        #region MonoBehaviour implementation
    
        void Start () {
		
        }
	
        #endregion
    
        #region Public methods
	
        public void AnchorToScreen(bool right)
        {
            RectTransform rectTransform = (RectTransform)transform;
            // Pivot x is 1 for right and 0 for left, so with a zero anchored position that edge
            // sits on the anchor; pivot y stays 0.6.
            rectTransform.pivot         = new Vector2(right?1.0f:0.0f, 0.6f);
            rectTransform.anchoredPosition = Vector2.zero;
        }
	
	
        public void ShowHand()
        {
            // Needs HandView assigned first.
            _handView.gameObject.SetActive(true);
        }
	
        public void ShowGraveyard()
        {
		
        }
	
        public void ShowLibrary()
        {
		
        }
    
	
        #endregion
       
    
    }
}
