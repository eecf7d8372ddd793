using System.Collections.Generic;
using UnityEngine;

// The cards the fullscreen card screen shows, the one it shows first, and where its opening starts from
public class CardFullscreenParameters
{
	public List<string> CardIDs;
	public int FocusedIndex;
	public Vector3 TransitionOriginPoint;
	public bool DuplicatesAllowed;
}
