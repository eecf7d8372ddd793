/*
 * Defines a context object that carries one cancellation flag, initially false.
 */
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.UI;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Actions
{
    public class ActionContext {
        /// <summary>
        /// The field is public and writable, so any code holding the context can set it.
        /// </summary>
        public bool Canceled = false;
    }
}
