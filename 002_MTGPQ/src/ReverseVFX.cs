// Plain stand-in of a visual effect's side switch: no particle plays here, so there is nothing to mirror.
using UnityEngine;

public class ReverseVFX : MonoBehaviour
{
	public void RefreshSide(bool bLeftSide)
	{
	}
}
