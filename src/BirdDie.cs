using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Falling path for a hit bird: it zigzags down from where it was when Start ran.
/// </summary>
public class BirdDie : MonoBehaviour
{
	public List<Vector3> waypoints;
	Vector3 currentWaypoint;
	int point;
	/// <summary>
	/// The fall speed is the inspector value, or 5 by default, with no mode or level scaling.
	/// </summary>
	public float speed = 5f;
	float closeEnouth = 0.5f;

	// Use this for initialization
	void Start()
	{
		// The points are built from the world position, which Update moves.
		waypoints[0] = this.transform.position;
		// x alternates +1 and -1 around the start while y drops: 1, 4, 8, 12, 16, 20, 24, then 26,
		// 28, 30.
		waypoints[1] = new Vector3 { x = transform.position.x + 1, y = transform.position.y -1, z = transform.position.z };
		waypoints[2] = new Vector3 { x = transform.position.x - 1, y = transform.position.y - 4, z = transform.position.z };
		waypoints[3] = new Vector3 { x = transform.position.x + 1, y = transform.position.y - 8, z = transform.position.z };
		waypoints[4] = new Vector3 { x = transform.position.x - 1, y = transform.position.y - 12, z = transform.position.z };
		waypoints[5] = new Vector3 { x = transform.position.x + 1, y = transform.position.y - 16, z = transform.position.z };
		waypoints[6] = new Vector3 { x = transform.position.x - 1, y = transform.position.y - 20, z = transform.position.z };
		waypoints[7] = new Vector3 { x = transform.position.x + 1, y = transform.position.y - 24, z = transform.position.z };
		waypoints[8] = new Vector3 { x = transform.position.x - 1, y = transform.position.y - 26, z = transform.position.z };
		waypoints[9] = new Vector3 { x = transform.position.x + 1, y = transform.position.y - 28, z = transform.position.z };
		// Needs at least eleven entries in the list, or this assignment throws.
		waypoints[10] = new Vector3 { x = transform.position.x - 1, y = transform.position.y - 30, z = transform.position.z };

		currentWaypoint = waypoints[point];
	}

	// Update is called once per frame
	void Update()
	{
		// Bird direction change
		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		transform.rotation = Quaternion.Euler(180, 0, 0);


		// Move Bird
		// For example, at speed 5 and 0.02 s per frame the bird moves 0.1 units toward the next
		// zigzag point.
		transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);
		if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth)
		{
			// Stays at the lowest point, 30 units below the start, once reached.
			if (point + 1 < waypoints.Count)
			{
				point++;
			}
		}


	}



}
