// Plain stand-in of a creature's view on the board: its prefab is not written; nothing calls its members.
using UnityEngine;

namespace MTGPQ.View
{
	public class UGUICreatureView : MonoBehaviour
	{
	}
}
