using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves its object to a target along a bezier curve bent to one side (the direction's), then tells it has arrived
/// </summary>
public class MoveWithRandomBezierCurve : MonoBehaviour
{
	public class ReachDestinationEvent : UnityEvent<GameObject> { }

	private const float kSpeed = 1000f;
	private const float kBend = 0.3f;

	private readonly ReachDestinationEvent _onReachDestination = new ReachDestinationEvent();

	public ReachDestinationEvent OnReachDestination
	{
		get { return _onReachDestination; }
	}

	public IEnumerator MoveToTarget(Vector3 destination, int iDirection)
	{
		Vector3 start = transform.position;
		Vector3 path = destination - start;
		Vector3 control = start + path * 0.5f + new Vector3(-path.y, path.x, 0f) * kBend * Random.Range(0.5f, 1f) * iDirection;
		float fDuration = Mathf.Max(path.magnitude / kSpeed, Time.deltaTime);
		for (float t = 0f; t < 1f; t += Time.deltaTime / fDuration)
		{
			float u = 1f - t;
			transform.position = start * (u * u) + control * (2f * u * t) + destination * (t * t);
			yield return null;
		}
		transform.position = destination;
		_onReachDestination.Invoke(gameObject);
	}
}
