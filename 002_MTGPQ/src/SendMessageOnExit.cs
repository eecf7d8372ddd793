using UnityEngine;

/// <summary>
/// Sends a message when the state exits
/// </summary>
public class SendMessageOnExit : StateMachineBehaviour
{
    [SerializeField]
    private string _message = null;

    [SerializeField]
    private GameObject _target = null;

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // With no target set, the animator's object is used and kept in _target for later exits.
        if (_target == null &&
            animator != null &&
            animator.gameObject != null)
        {
            _target = animator.gameObject;
        }

        if (_target != null)
        {
            // A missing receiver raises no error.
            _target.SendMessage(_message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
