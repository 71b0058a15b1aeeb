/*
 * Moves a game object along a list of waypoints at a speed chosen once at startup. Start picks the
 * speed from the object's tag or from the saved game mode and level, then overwrites the first
 * three waypoints with randomized positions. Update steps toward the current waypoint each frame
 * and advances to the next one on arrival, stopping at the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class Followpath1 : MonoBehaviour
{
    public List<Vector3> waypoints;
    private Vector3 currentWaypoint;
    public float speed = 5f;
    private float closeEnouth = 0.5f;
    /// <summary>
    /// Index of the waypoint being approached; starts at 0 and only grows.
    /// </summary>
    private int point;
    // Start is called before the first frame update
    void Start()
    {
        // Objects tagged "Bird1" skip the level table and always use 7.
        if (gameObject.tag == "Bird1")
        {
            speed = 7f;
            print("speed if===========" + speed);
        }
        else
        {
            if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
            {
                if (PlayerPrefs.GetInt("LevelID", 0) == 1)
                {
                    speed = 2f;
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
                {
                    speed = 3f;
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
                {
                    // The integer Random.Range excludes its upper bound, so this yields 2, 3 or 4;
                    // levels outside 1 to 10 keep the existing speed.
                    speed = Random.Range(2, 5);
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
                // Outside game mode 1 the speed is a whole number from 2 to 6.
                speed = Random.Range(2, 7);
            }
            print("====Followpath1=============speed===============>" + speed);
        }
        // The list must already hold at least three entries, because these lines replace elements
        // by index rather than adding them.
        waypoints[0] = new Vector3(-9, Random.Range(1.0f,4.5f), -3.0f);
        waypoints[1] = new Vector3(Random.Range(0f, -3f), Random.Range(0.0f, 4.5f), -3.0f);
        
        waypoints[2] = new Vector3(20f, Random.Range(-5f,-3f), -3.0f);
        currentWaypoint = waypoints[point];
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(180f,0f,0f);

        // MoveTowards never overshoots, so at speed 4 and 0.02 s per frame the object covers at
        // most 0.08 units.
        transform.position = Vector3.MoveTowards(transform.position, waypoints[point],
        Time.deltaTime * speed);
        // The index advances only while a later waypoint exists, so the object comes to rest on
        // the last one.
        if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth &&
        point + 1 < waypoints.Count)
        {
            point++;
        }
    }
}
