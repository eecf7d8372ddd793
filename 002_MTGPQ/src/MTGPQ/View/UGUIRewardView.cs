// Plain stand-in of the reward screen's view (no prefab/art/scene): nothing calls into it; the reward controller holds it.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUIRewardView : MonoBehaviour
	{
	}
}
