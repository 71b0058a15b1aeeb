/*
 * Moves the object along a two-point path randomized in Start, at a speed set by its tag or by the
 * saved game mode and level. Each frame, Update turns the object about the z axis toward the
 * current waypoint and steps it there. Once the object is close, Update moves on to the next point
 * and stops at the last one.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirdPathLookrotare2 : MonoBehaviour
{
    /// <summary>
    /// Start overwrites entries 0 and 1, so the inspector list needs at least two entries.
    /// </summary>
    public List<Vector3> waypoints;

    Vector3 currentWaypoint;

    public float speed;
    int point = 0;

    float closeEnouth = 0.5f;


    // Start is called before the first frame update
    void Start()
    {

        if (gameObject.tag == "Bird1")
        {
            speed = 7;
            print("speed if===========" + speed);
        }
        else
        {
            if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
            {
                if (PlayerPrefs.GetInt("LevelID", 0) == 1)
                {
                    speed = 2;

                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
                {
                    speed = 3;

                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
                {
                    // Integer Random.Range excludes its maximum, so this gives 3 or 4. In mode 1,
                    // a LevelID outside 1 to 10 matches no branch and keeps the inspector speed.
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
                print("====BirdPathLookrotare2======else=======speed===============>" + speed);
                speed = Random.Range(2, 7);
            }

            print("====BirdPathLookrotare2=============speed===============>" + speed);

        }

        // x is 5 or 6 here, and the end point below gets an x from -5 to -1.
        waypoints[0] = new Vector3(Random.Range(5, 7), -7, -3);

        waypoints[1] = new Vector3(Random.Range(-5, 0), 10, -3);



        currentWaypoint = waypoints[point];
    }

    // Update is called once per frame
    void Update()
    {
        // Only the z and w parts of this rotation are applied below, leaving a turn about the z
        // axis.
        Quaternion rotation = Quaternion.LookRotation((waypoints[point] - transform.position), transform.TransformDirection(Vector3.forward));

        transform.rotation = Quaternion.Euler(0, 0, 0);

        transform.rotation = new
        Quaternion(0, 0, rotation.z, rotation.w);


        transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);

        // At the last waypoint the index stops advancing, and MoveTowards holds the object on that
        // point.
        if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth && point + 1 < waypoints.Count)
        {
            point++;
        }

    }
}
