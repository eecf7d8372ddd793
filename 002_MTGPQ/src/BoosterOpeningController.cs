using UnityEngine;

public class BoosterOpeningController : MonoBehaviour
{
	private BoosterOpeningParameters _parameters;

	public void Setup(BoosterOpeningParameters parameters)
	{
		_parameters = parameters;
	}
}
