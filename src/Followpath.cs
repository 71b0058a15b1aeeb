/*
 * Flies the object from right to left across three points drawn at Start: a start near x = 9, a
 * middle point, and an exit at x = -20. Speed is set first, from the Bird1 tag or the saved
 * Game_modes and LevelID preferences, and Update moves at that speed. Each frame the object steps
 * toward waypoints[point] and moves to the next index once within closeEnouth, so it comes to rest
 * at the exit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Followpath : MonoBehaviour
{
	public List<Vector3> waypoints;
	Vector3 currentWaypoint;
	int point;
	public float speed = 5f;
	float closeEnouth = 0.5f;

	// Use this for initialization
	void Start()
	{	
		if(this.gameObject.tag == "Bird1")
        {
			speed = 7;
			print("speed if==========="+speed);
		}
		else
        {
			// Game_modes defaults to 0 when unset, which sends play to the else branch below with
			// a random speed.
			if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
			{
				if (PlayerPrefs.GetInt("LevelID", 0) == 1)
				{
					speed = 2;
				} else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
				{
					speed = 3;
				}
				else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
				{
					speed = Random.Range(3, 5);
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
				// Random.Range(2, 7) takes ints and returns a whole number from 2 to 6.
				speed = Random.Range(2, 7);
			}

            print("====Followpath=============speed===============>"+speed);
        }
		waypoints[0] = new Vector3 { x = Random.Range(9.11f, 9.42f), y = Random.Range(-5f, -3f), z = -3 };
		waypoints[1] = new Vector3 { x = Random.Range(0f,-3f), y = Random.Range(0,4.5f), z = -3 };
		waypoints[2] = new Vector3 { x = -20, y = Random.Range(1,4.5f), z = -3 };

		currentWaypoint = waypoints[point];
	}

	// Update is called once per frame
	void Update()
	{
		// Bird direction change
		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		// Each frame sets the same fixed orientation, 180 degrees about x, whatever the direction
		// of travel.
		transform.rotation = Quaternion.Euler(180, 0, 0);


		// Move Bird
		// The step is speed * deltaTime, for example 4 * 0.02 = 0.08 units per frame, and
		// MoveTowards never overshoots.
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
