/*
 * Flies the object along two randomized points, from the left at y 7 to the right at y -10. Start
 * picks the speed from the object's tag or from the saved mode and level. Update then turns the
 * object about the z axis toward the active waypoint and moves it there. Within 0.5 units it steps
 * the index forward, never past the last entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirdPathLookrotate5 : MonoBehaviour
{
    public List<Vector3> waypoints;

    Vector3 currentWaypoint;

    public float speed;
    /// <summary>
    /// Index of the active waypoint, which only increases and stops at the last entry.
    /// </summary>
    int point = 0;

    float closeEnouth = 0.5f;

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
                    // Level 3 gives 3 or 4, and levels 6, 8, 9 and 10 give 4 to 6, because integer
                    // Random.Range excludes its maximum.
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
            print("====BirdPathLookrotate5=============speed===============>" + speed);
        }

        // x ranges from -5 to -1 here, and from 5 to 6 in the end point.
        waypoints[0] = new Vector3(Random.Range(-5, 0), 7, -3);

        waypoints[1] = new Vector3(Random.Range(5, 7), -10, -3);




        currentWaypoint = waypoints[point];
    }

    // Update is called once per frame
    void Update()
    {
        // The up hint is the object's own forward axis, and only the rotation's z and w parts are
        // kept below.
        Quaternion rotation = Quaternion.LookRotation((waypoints[point] - transform.position), transform.TransformDirection(Vector3.forward));

        transform.rotation = Quaternion.Euler(0, 0, 0);

        transform.rotation = new
        Quaternion(0, 0, rotation.z, rotation.w);


        transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);

        // The index advances only while a later entry exists, so any inspector waypoints after
        // index 1 are followed too.
        if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth && point + 1 < waypoints.Count)
        {
            point++;
        }
    }
}
