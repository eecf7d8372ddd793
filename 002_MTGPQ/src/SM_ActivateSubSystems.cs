using UnityEngine;

public class SM_ActivateSubSystems : StateMachineBehaviour
{

	private GameObject[] subSystems;

	public string parameterName;
	public bool ActivateAllBellowValue = false;

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		subSystems = animator.GetComponent<SM_DeclareSubSystems> ().subSystemList;

		for (int i = 0; i < subSystems.Length; i++) {

			
			// The parameter is truncated to an index: 2.7 gives 2, so either entries 0 to 2 or
			// only entry 2 stay active.
			if(ActivateAllBellowValue == true){
				subSystems [i].SetActive (i <= (int)animator.GetFloat (parameterName));
			}
			else{
				subSystems [i].SetActive (i == (int)animator.GetFloat (parameterName));
			}

		 
		}




	
	}

}
