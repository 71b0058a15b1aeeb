/*
 * Moves the object from right to left through six fixed points at z = -3, from x = 12.5 to an exit
 * at x = -20, with y rising and falling between them. Start sets speed from the Bird1 tag or the
 * saved preferences and writes the points. Update steps toward the current point and advances once
 * within closeEnouth, stopping at the last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MovingBird : MonoBehaviour
{
	public List<Vector3> waypoints;
	Vector3 currentWaypoint;
    /// <summary>
    /// This field is hidden in the Inspector, and Start overwrites it except in mode 1 with a
    /// LevelID outside 1 to 10.
    /// </summary>
    [HideInInspector] public float speed ;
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
			print("=====MovingBird============speed===============>"+speed);
		}
		// The list must already hold six entries, since writing by index does not grow a List.
		waypoints[0] = new Vector3 { x = 12.5f, y = 2, z = -3 };
		waypoints[1] = new Vector3 { x = 4.5f, y = 0.6f, z = -3 };
        waypoints[2] = new Vector3 { x = 0.5f, y = 3.12f, z = -3 };
        waypoints[3] = new Vector3 { x = -4.5f, y = 1, z = -3 };
        waypoints[4] = new Vector3 { x = -8.5f, y = 3, z = -3 };
        waypoints[5] = new Vector3 { x = -20, y = 1, z = -3 };

		currentWaypoint = waypoints[point];
	}
	void Update() {

		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		transform.rotation = Quaternion.Euler(180, 0, 0);

		transform.position = Vector3.MoveTowards(transform.position,  waypoints[point], Time.deltaTime * speed);
		// With closeEnouth at 0.5, a target 0.4 away counts as reached and the next point becomes
		// the target.
		if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth)
		{
			if (point + 1 < waypoints.Count)
			{
				point++;
			}
		}
	}
}
