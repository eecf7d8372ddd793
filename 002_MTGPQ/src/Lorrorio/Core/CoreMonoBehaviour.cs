using UnityEngine;

namespace Lorrorio.Core
{
	public class CoreMonoBehaviour : MonoBehaviour
	{
	}
}
