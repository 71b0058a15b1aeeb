/*
 * Flies the object from a random height at x = 11.5 straight across to x = -20, choosing its speed
 * once at Start. Speed comes from the Bird1 tag, or in Game_modes 1 from the LevelID, or otherwise
 * from a random pick. Update then steps toward the current point, moves on once within
 * closeEnouth, and stays at the exit.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomGeneration : MonoBehaviour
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
				// Each branch reads LevelID again, and the first match sets speed: levels 1 and 2
				// are fixed and the rest are random.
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
        }

            waypoints[0] = new Vector3 { x = 11.5f, y = Random.Range(2f,5f), z = -3 };
            // Random.Range(2, 4.5f) uses the float form because one bound is a float, so y can be
            // any value from 2 to 4.5.
            waypoints[1] = new Vector3 { x = -20, y = Random.Range(2,4.5f), z = -3 };
		    currentWaypoint = waypoints[point];
	}
	void Update() {
		
		Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
		transform.rotation = Quaternion.Euler(180, 0, 0);

	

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
