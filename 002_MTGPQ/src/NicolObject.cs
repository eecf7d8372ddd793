/*
 * Keeps its GameObject active only while Nicol.Bolas is true. It syncs in Awake and on every
 * OnBolasChanged, and unsubscribes on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

using MTGPQ.View;
using MTGPQ.Events;
using MTGPQ.Service;

public class NicolObject : MonoBehaviour
{
	// Use this for initialization
	void Awake()
	{
		Nicol.OnBolasChanged += OnBolasChanged;
		OnBolasChanged();
	}

	void OnDestroy()
	{
		Nicol.OnBolasChanged -= OnBolasChanged;
	}

	private void OnBolasChanged()
	{
		gameObject.SetActive(ApplicationContextProxy.Nicol.Bolas);
	}
}
