/*
 * Holds the sub-system objects that SM_ActivateSubSystems switches by index, calling
 * SetAllActive(false) on them at Start and whenever disabled, including in edit mode.
 */
using UnityEngine;
using Lorrorio.Core.Extensions;
[ExecuteInEditMode]
public class SM_DeclareSubSystems : MonoBehaviour {
	public GameObject[] subSystemList;



	void Start () {
		for (int i = 0; i < subSystemList.Length; i++) {
			subSystemList.SetAllActive (false);
		}
	
	}
	void OnDisable () {
		for (int i = 0; i < subSystemList.Length; i++) {
			subSystemList.SetAllActive (false);
		}
	}


}
