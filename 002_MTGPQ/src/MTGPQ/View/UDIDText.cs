/*
 * Fills the sibling Text once at Start with the "UDID: " prefix and the user profile's ProfileId,
 * and never refreshes it afterwards.
 */
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    [RequireComponent(typeof(Text))]
    public class UDIDText : MonoBehaviour
    {
        private Text _UDID;
    
    	void Start()
        {
            _UDID = GetComponent<Text>();
            _UDID.text = "UDID: " + ApplicationContextProxy.UserProfile.ProfileId;
    	}
    }
}
