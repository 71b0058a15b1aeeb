/*
 * Moves the object around an editorpath's points in a loop, turning smoothly toward the current
 * point. Start finds the path object by the name getpath stored and picks a speed from the saved
 * mode and level. Update steps toward the current point, moves on once within reachDistance, and
 * wraps back to the first point after the last.
 */
using UnityEngine;

public class moveonpath : MonoBehaviour
{
    public editorpath pathtofollw;
    public int CurrentwayPointID;
    public float speed;
    public string pathName;

    Vector3 last_position;

    Vector3 Current_positions;

    /// <summary>
    /// Set in each instance's Start, so it refers to whichever instance started last.
    /// </summary>
    public static moveonpath instance { get; set; }

    float reachDistance = 1.0f;
    public float rotationSpeed = 5.0f;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        pathtofollw = (GameObject.Find(pathName).GetComponent<editorpath>());
        last_position = transform.position;

        if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
        {
            if (PlayerPrefs.GetInt("LevelID", 0) == 1)
            {
                // Float Random.Range includes both ends, so speed lies anywhere from 2 to 2.5. In
                // mode 1, levels outside 1 to 10 keep the inspector value.
                speed = Random.Range(2f, 2.5f);
            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
            {
                speed = Random.Range(2f, 3f);
            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
            {
                speed = Random.Range(2.5f, 3f);

            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 4)
            {
                speed = Random.Range(2.5f, 3.5f);

            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 5)
            {
                speed = Random.Range(3f, 3.5f);
            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 6)
            {
                speed = Random.Range(2.5f, 3.5f);
            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 7)
            {
                speed = Random.Range(3f, 4f);
            }
            else if (PlayerPrefs.GetInt("LevelID", 0) == 8 || PlayerPrefs.GetInt("LevelID", 0) == 9 || PlayerPrefs.GetInt("LevelID", 0) == 10)
            {
                speed = Random.Range(3f, 4.5f);
            }
        }
        else
        {
            speed = Random.Range(3f, 4.5f);
        }

    }


    void Update()
    {
        // The distance is taken before moving, so the arrival check uses the position from before
        // this frame's step.
        float dist = Vector3.Distance(pathtofollw.path_objs[CurrentwayPointID].position, transform.position);
        transform.position = Vector3.MoveTowards(transform.position, pathtofollw.path_objs[CurrentwayPointID].position, Time.deltaTime * speed);

        Quaternion rotation = Quaternion.LookRotation(pathtofollw.path_objs[CurrentwayPointID].position - transform.position);
        // Each frame closes a fraction of the remaining turn equal to rotationSpeed times
        // deltaTime, about 0.083 at 5 and 60 frames per second.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationSpeed);


        if (dist <= reachDistance)
        {
            CurrentwayPointID++;
        }
        if (CurrentwayPointID >= pathtofollw.path_objs.Count)
        {
            CurrentwayPointID = 0;
        }

    }
}
