/*
 * Supplies a node root transform, a blocker object and four layout values (radius factor, angle
 * offset, center node radius offset and center node scale) to whatever code places the nodes.
 * Nothing here computes positions.
 */
using UnityEngine;

public class FightingNodesListView : MonoBehaviour
{
	[SerializeField] private Transform _nodeRoot;
	[SerializeField] private GameObject _blocker;

	/// <summary>
	/// Each value is 1 until it is set in the Inspector.
	/// </summary>
	[SerializeField] private float _radiusFactor = 1f;
	[SerializeField] private float _centerNodeRadiusOffset = 1f;
	[SerializeField] private float _angleOffset = 1f;
	[SerializeField] private float _centerNodeScale = 1f;

	public GameObject Blocker
	{
		get { return _blocker; }
	}

	public float RadiusFactor
	{
		get { return _radiusFactor; }
	}

	public float AngleOffset
	{
		get { return _angleOffset; }
	}

	public float CenterNodeRadiusOffset
	{
		get { return _centerNodeRadiusOffset; }
	}

	public float CenterNodeScale
	{
		get { return _centerNodeScale; }
	}

	public Transform NodeRoot
	{
		get { return _nodeRoot; }
	}
}
