/*
 * Sends the object from a randomized point at y 7 to a point at y -10, with speed taken from its
 * tag or from the saved game mode and level. Update rotates the object about the z axis toward the
 * current waypoint and moves it at speed units per second. Within 0.5 units of a waypoint it
 * advances the index, until the last point.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirdPathLookrotare4 : MonoBehaviour
{
    /// <summary>
    /// Needs at least two entries, since Start overwrites indices 0 and 1.
    /// </summary>
    public List<Vector3> waypoints;

    Vector3 currentWaypoint;

    public float speed;
    int point = 0;

    float closeEnouth = 0.5f;

    void Start()
    {
        if (gameObject.tag == "Bird1")
        {
            // Objects with this tag skip the mode and level checks and always fly at 7.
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
                // Outside mode 1, any level gets a speed from 2 to 6, since the integer maximum 7
                // is excluded.
                speed = Random.Range(2, 7);
            }
            print("=====BirdPathLookrotare4============speed===============>" + speed);
        }
        // Random.Range(5, 8) yields 5, 6 or 7, while the next line's Random.Range(-1, 0) can only
        // yield -1.
        waypoints[0] = new Vector3(Random.Range(5, 8), 7, -3);

        waypoints[1] = new Vector3(Random.Range(-1, 0), -10, -3);


        currentWaypoint = waypoints[point];
    }

    // Update is called once per frame
    void Update()
    {
        Quaternion rotation = Quaternion.LookRotation((waypoints[point] - transform.position), transform.TransformDirection(Vector3.forward));

        transform.rotation = Quaternion.Euler(0, 0, 0);

        transform.rotation = new
        Quaternion(0, 0, rotation.z, rotation.w);


        // MoveTowards never overshoots. With speed 3 at 60 frames per second, the object closes
        // 0.05 units a frame and lands exactly on the point.
        transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);

        if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth && point + 1 < waypoints.Count)
        {
            point++;
        }
    }

}
