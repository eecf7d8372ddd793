/*
 * Its Start method is empty, so attaching it adds no behaviour.
 */
using UnityEngine;

public class AndroidOnly : MonoBehaviour
{
	void Start ()
    {
	
	}
}
