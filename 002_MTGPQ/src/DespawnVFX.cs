using UnityEngine;

public class DespawnVFX : StateMachineBehaviour 
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Returns the animator's parent, not the animator's own object, to the VFX pool; without
        // that pool the parent is destroyed.
        if (PathologicalGames.PoolManager.Pools.ContainsKey(MTGPQ.Constants.kVFXPoolName))
        {
            PathologicalGames.PoolManager.Pools[MTGPQ.Constants.kVFXPoolName]
                .Despawn(animator.transform.parent);
        }
        else
        {
            GameObject.Destroy(animator.transform.parent.gameObject);
        }
    }
}
