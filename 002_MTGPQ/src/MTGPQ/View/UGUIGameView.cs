/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;
using MTGPQ.Data;
using Solmevio.Utils;
using Lorrorio.Localization;
using MTGPQ.Model;
using TMPro;
using Lorrorio.Tween;

namespace MTGPQ.View {
    public class UGUIGameView : MonoBehaviour {
        
    }
}
