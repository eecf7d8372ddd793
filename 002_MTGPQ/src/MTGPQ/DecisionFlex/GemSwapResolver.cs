/*
 * Makes a gem-swap choice through the DecisionFlex ticker once, then replays that choice's actions
 * on its cached context on each later Execute, until ClearActionCache forces a fresh decision.
 */
using UnityEngine;
using TenPN.DecisionFlex;
using MTGPQ.AI;

namespace MTGPQ.DecisionFlex
{
    public class GemSwapResolver : DecisionTicker, IGemSwapResolver
    {
        private ActionSelection _cacheSelection;
        private bool _useCachedDecision;

        public GemSwapResolver() : base()
        {
        }

        public void ClearActionCache()
        {
            // The next Execute will call MakeDecision again instead of replaying the cached
            // actions.
            _useCachedDecision = false;
        }

        public System.String Name
        {
            get { return gameObject.name; }
        }

        public System.Boolean Execute()
        {
            if (_useCachedDecision)
            {
                // Just redo the same action that you did last time
                if (_cacheSelection.Actions != null)
                {
                    for (int a = 0; a < _cacheSelection.Actions.Count; a++)
                        _cacheSelection.Actions[a].Perform(_cacheSelection.Context);
                }
            } 
            else
                MakeDecision();

            // This is set on both paths, so only the first call after a clear makes a new
            // decision.
            _useCachedDecision = true;
            _cacheSelection = Selection;
            
            return Selection.IsValid;
        }
    }
}
