/*
 * Moves the object along two points built at Start from rotateArrow.birdPosition: first that
 * position, then 10 units right and 10 down. It moves on to the second point once within
 * closeEnouth and stops there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirdDie2 : MonoBehaviour
{
	public List<Vector3> waypoints;
	Vector3 currentWaypoint;
	int point;
	public float speed = 5f;
	float closeEnouth = 0.5f;

	// Use this for initialization
	void Start()
	{
		// The Inspector list must already hold at least two entries, because these indexed writes
		// do not add any.
		waypoints[0] = rotateArrow.birdPosition;
		waypoints[1] = new Vector3 { x = rotateArrow.birdPosition.x + 10, y = rotateArrow.birdPosition.y - 10, z = rotateArrow.birdPosition.z };

		currentWaypoint = waypoints[point];
	}

	// Update is called once per frame
	void Update()
	{
		// Bird direction change
		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		transform.rotation = Quaternion.Euler(180, 0, 0);


		// Move Bird
		transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);
		if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth)
		{
			if (point + 1 < waypoints.Count)
			{
				point++;
			}
		}


	}



}
