using UnityEngine;
using MTGPQ.Data;
using MiniJSON;
using Solmevio.Utils;
using Lorrorio.Localization;
using MTGPQ.Model;
using TMPro;
using Lean.Touch;
using Lorrorio.Tween;
using MTGPQ.Logic;

namespace MTGPQ.View {
    public class UGUIGameView : MonoBehaviour {
        
    }
}
