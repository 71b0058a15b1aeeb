/*
 * Flies the object through two points chosen at Start, from low on the screen up to high on the
 * right, and turns it about z toward the current target each frame. Start first picks speed from
 * the tag and the saved Game_modes and LevelID preferences, then fills the waypoints. Update moves
 * at that speed, steps to the next point once within closeEnouth, and stays on the last one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirdPathLookrotare3 : MonoBehaviour
{  
	public List<Vector3> waypoints;
	Vector3 currentWaypoint;	
	public float speed ;
	int point; 
	float closeEnouth = 0.5f;
	
	void Start() {
		// Objects tagged Bird1 always get speed 7 and skip the preference lookup.
		if (this.gameObject.tag == "Bird1")
        {
			speed = 7;
			print("speed if==========="+speed);
		}
		else
		{
			if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
			{
				if (PlayerPrefs.GetInt("LevelID", 0) == 1)
				{
					speed=2;
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
				{
					speed = 3;
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
				{
					// The int form of Random.Range excludes its upper bound, so this gives 3 or 4,
					// and a range such as (2, 7) gives 2 to 6.
					speed=UnityEngine.Random.Range(3, 5);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 4)
				{
					speed = UnityEngine.Random.Range(2, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 5)
				{
					speed = UnityEngine.Random.Range(3, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 6)
				{
					speed = UnityEngine.Random.Range(4, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 7)
				{
					speed = UnityEngine.Random.Range(3, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 8)
				{
					speed = UnityEngine.Random.Range(4, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 9)
				{
					speed = UnityEngine.Random.Range(4, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 10)
				{
					speed = UnityEngine.Random.Range(4, 7);
				}
			}
			else
			{
				print("====BirdPathLookrotare2======else=======speed===============>"+speed);
				speed = UnityEngine.Random.Range(2, 7);
			}
			print("======BirdPathLookrotare3===========speed===============>"+speed);
		}
		// The list must already hold at least two entries.
		waypoints[0] = new Vector3 { x = UnityEngine.Random.Range(-1, 0), y = -7, z = -3 };
		waypoints[1] = new Vector3 { x = UnityEngine.Random.Range(5,8), y = 10, z = -3 };
		currentWaypoint = waypoints[point];
	}
	void Update() {
		
		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		transform.rotation = Quaternion.Euler(0, 0, 0);

		// Only the z and w parts of the look rotation are kept, so the bird turns toward its
		// target within the screen plane.
		transform.rotation = new Quaternion(0f, 0f, rotation.z, rotation.w);

		transform.position = Vector3.MoveTowards(transform.position,  waypoints[point], Time.deltaTime * speed);
		if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth)
		{
			if (point + 1 < waypoints.Count)
			{
				point++;
			}
		}
	}
}
