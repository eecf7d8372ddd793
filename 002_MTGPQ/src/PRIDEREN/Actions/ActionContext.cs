using PRIDEREN.Abilities;
using PRIDEREN.Controller;
using PRIDEREN.Data;
using PRIDEREN.Effects;
using PRIDEREN.Model;
using PRIDEREN.Services;
using PRIDEREN.UI;
using UnityEngine;
using UnityEngine.UI;

namespace PRIDEREN.Actions
{
    public class ActionContext {
        public bool Canceled = false;
    }
}
