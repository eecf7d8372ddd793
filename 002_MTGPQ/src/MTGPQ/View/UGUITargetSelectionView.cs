// Plain stand-in of the view of a target's choice: its prefab is not written; nothing calls its members.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUITargetSelectionView : MonoBehaviour
	{
	}
}
