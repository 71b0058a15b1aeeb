/*
 * Flies the object along its waypoints. Start picks a speed from the object's tag and from the
 * game mode and level saved in PlayerPrefs, then randomizes the heights of the first two
 * waypoints. Update moves the object toward waypoints[point] each frame and advances point when
 * close, stopping at the last waypoint.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomGeneration1 : MonoBehaviour {

	public List<Vector3> waypoints;
	Vector3 currentWaypoint;
	//The target in which we would like to attain, the next waypoint on the list 
	public float speed;
	private int point;
	//A value used so we know when we are close enough to switch path points 
	private float closeEnouth = 0.5f;
	// Use this for initialization
	void Start () 
	{
        // A Bird1 tag overrides both game mode and level.
        if (gameObject.tag == "Bird1")
        {
            speed = 7;
            print("speed if===========" + speed);
        }
		else if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
		{
			// Integer Random.Range excludes its maximum, so level 3 gives 3 or 4 and levels 4 to
			// 10 never reach 7; a level outside 1 to 10 keeps the inspector speed.
			if (PlayerPrefs.GetInt ("LevelID", 0) == 1)
			{
				speed = 2;
			}

			else if (PlayerPrefs.GetInt ("LevelID", 0) == 2)
			{
				speed = 3;
			}

			else if (PlayerPrefs.GetInt ("LevelID",0) == 3)
			{
				speed = Random.Range (3, 5);
			}

			else if (PlayerPrefs.GetInt ("LevelID",0) == 4)
			{
				speed = Random.Range (2, 7);
			}
			else if (PlayerPrefs.GetInt ("LevelID",0) == 5)
			{
				speed = Random.Range (3, 7);
			}

			else if (PlayerPrefs.GetInt ("LevelID",0) == 6)
			{
				speed = Random.Range (4, 7);
			}

			else if (PlayerPrefs.GetInt ("LevelID", 0) == 7) 
			{
				speed = Random.Range (3, 7);
			}

			else if (PlayerPrefs.GetInt ("LevelID", 0) == 8)
			{
				speed = Random.Range (4, 7);
			}

			else if (PlayerPrefs.GetInt ("LevelID", 0) == 9)
			{
				speed = Random.Range (4, 7);
			}	

			else if (PlayerPrefs.GetInt ("LevelID", 0) == 10)
			{
				speed = Random.Range (4, 7);
			}

			print ("=====RandomGeneration1============speed===============>" + speed);
		}
		else
		{
			print ("====BirdPathLookrotare2======else=======speed===============>" + speed);
			speed = Random.Range (2, 7);
		}


        // The list must already hold at least two entries, since these indexed writes add no
        // items.
        waypoints[0] = new Vector3(-12, Random.Range(2, 4.5f), -3);
        waypoints[1] = new Vector3(20, Random.Range(2f, 5f), -3);

	    currentWaypoint = waypoints[point];
	}

	// Update is called once per frame
	void Update () 
	{

        Quaternion rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
        transform.rotation = Quaternion.Euler(180, 0, 0);


        transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);

        // MoveTowards never overshoots, so at speed 4 and 60 frames a second the object gains
        // about 0.067 units a frame until within 0.5.
        if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth)
        {
            if (point + 1 < waypoints.Count)
            {
                point++;
            }
        }
    }
}
