using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves its object to a target along a bezier curve bent to one side (the direction's), then tells it has arrived.
/// With its two points set (each at a random place of its range along the way and a random distance of its range off it),
/// the curve passes by both; else it bends by a share of the way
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

	private float _speed = kSpeed;

	// Units a second along the way
	public float Speed
	{
		get { return _speed; }
		set { _speed = value; }
	}

	public Vector2 FirstPointMinMaxDistanceFromVector { get; set; }
	public Vector2 FirstPointMinMaxPositionOnVector { get; set; }
	public Vector2 SecondPointMinMaxDistanceFromVector { get; set; }
	public Vector2 SecondPointMinMaxPositionOnVector { get; set; }

	private Vector3 PointOffTheWay(Vector3 start, Vector3 path, Vector2 positionOnVector, Vector2 distanceFromVector, int iDirection)
	{
		Vector3 side = new Vector3(-path.y, path.x, 0f).normalized * iDirection;
		return start + path * Random.Range(positionOnVector.x, positionOnVector.y) + side * Random.Range(distanceFromVector.x, distanceFromVector.y);
	}

	public IEnumerator MoveToTarget(Vector3 destination, int iDirection)
	{
		Vector3 start = transform.position;
		Vector3 path = destination - start;
		Vector3 control = start + path * 0.5f + new Vector3(-path.y, path.x, 0f) * kBend * Random.Range(0.5f, 1f) * iDirection;
		bool bTwoPoints = FirstPointMinMaxPositionOnVector != Vector2.zero || SecondPointMinMaxPositionOnVector != Vector2.zero;
		Vector3 first = PointOffTheWay(start, path, FirstPointMinMaxPositionOnVector, FirstPointMinMaxDistanceFromVector, iDirection);
		Vector3 second = PointOffTheWay(start, path, SecondPointMinMaxPositionOnVector, SecondPointMinMaxDistanceFromVector, iDirection);
		float fDuration = Mathf.Max(path.magnitude / _speed, Time.deltaTime);
		for (float t = 0f; t < 1f; t += Time.deltaTime / fDuration)
		{
			float u = 1f - t;
			if (bTwoPoints)
			{
				transform.position = start * (u * u * u) + first * (3f * u * u * t) + second * (3f * u * t * t) + destination * (t * t * t);
			}
			else
			{
				transform.position = start * (u * u) + control * (2f * u * t) + destination * (t * t);
			}
			yield return null;
		}
		transform.position = destination;
		_onReachDestination.Invoke(gameObject);
	}
}
