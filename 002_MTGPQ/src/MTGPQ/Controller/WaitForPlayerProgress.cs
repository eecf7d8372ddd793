/*
 * Passes the fixed scene name "scene_UI_PlayerProgression" to the WaitForSceneUnload base, which
 * supplies all other behavior.
 */
using MTGPQ.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using Solmevio.Utils;

namespace MTGPQ.Controller
{
    public class WaitForPlayerProgress : WaitForSceneUnload
    {
        public WaitForPlayerProgress()
            : base("scene_UI_PlayerProgression")
        {
        }
    }
}
