using UnityEngine;

/// <summary>
/// A knight that walks back and forth between its two waypoints.
/// </summary>
public class EnemyBehavior : MonoBehaviour
{
	public float speed = 5f;
	private Vector3 waypoint1;
	private Vector3 waypoint2;
	private Vector3 target;

	public void SetWaypoints(Vector3 wp1, Vector3 wp2)
	{
		waypoint1 = wp1;
		waypoint2 = wp2;
		target = wp2;
	}

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		// On reaching one waypoint the knight turns back toward the other.
		if (transform.position == target)
			target = target == waypoint2 ? waypoint1 : waypoint2;
	}
}
