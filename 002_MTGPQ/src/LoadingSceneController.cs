using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen's view: gone with the next scene loaded unless told to stay
/// </summary>
public class LoadingSceneController : MonoBehaviour
{
	[SerializeField]
	private GameObject _loreText;

	public bool DestroyOnSceneLoad { get; set; } = true;

	public void SetLoreText(bool bShow)
	{
		if (_loreText != null)
		{
			_loreText.SetActive(bShow);
		}
	}

	private void OnEnable()
	{
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	private void OnDisable()
	{
		SceneManager.sceneLoaded -= OnSceneLoaded;
	}

	private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		if (DestroyOnSceneLoad)
		{
			Destroy(gameObject);
		}
	}
}
