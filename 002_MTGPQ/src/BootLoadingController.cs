using UnityEngine;

/// <summary>
/// The boot's loading view, shown until the first screen is up
/// </summary>
public class BootLoadingController : MonoBehaviour
{
	public void StopLoading()
	{
		gameObject.SetActive(false);
	}
}
