/*
 * Sends the object from a start point low on the screen up and across to two points on the right,
 * at a speed picked once at Start. Speed comes from the Bird1 tag or from the saved Game_modes and
 * LevelID preferences. Update then turns the heading about z toward the target and moves by speed
 * times frame time. It targets the next of the three points once within closeEnouth and holds at
 * the last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirdPathLookrotate : MonoBehaviour
{

	public List<Vector3> waypoints;
	Vector3 currentWaypoint;	
	public float speed ;
	int point; 
	float closeEnouth = 0.5f;
	
	void Start() {
		if (this.gameObject.tag == "Bird1")
        {
			speed = 7;
			print("speed if==========="+speed);
		}
		else
		{
			if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
			{
				// In mode 1, a LevelID outside 1 to 10 matches no branch, so speed keeps the value
				// set in the Inspector.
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
					speed=Random.Range(3, 5);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 4)
				{
					speed = Random.Range(2, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 5)
				{
					speed = Random.Range(3, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 6)
				{
					speed = Random.Range(4, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 7)
				{
					speed = Random.Range(3, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 8)
				{
					speed = Random.Range(4, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 9)
				{
					speed = Random.Range(4, 7);
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 10)
				{
					speed = Random.Range(4, 7);
				}
			}
			else
			{
				print("====BirdPathLookrotare2======else=======speed===============>"+speed);
				speed = Random.Range(2, 7);
			}
			print("====BirdPathLookrotate=============speed===============>"+speed);
		}
		// Random.Range(-2, 2) is the int form, so x is -2, -1, 0 or 1. The y ranges below are
		// float forms and include both ends.
		waypoints[0] = new Vector3 { x = Random.Range(-2, 2), y = -7, z = -3 };
		waypoints[1] = new Vector3 { x = 12, y = Random.Range(3f,5f), z = -3 };
        waypoints[2] = new Vector3 { x = 20, y = Random.Range(1f,5f), z = -3 };
        currentWaypoint = waypoints[point];
	}
	void Update() {
		
		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		transform.rotation = Quaternion.Euler(0, 0, 0);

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
