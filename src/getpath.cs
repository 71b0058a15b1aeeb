/*
 * Places the object at a path chosen at random from allpath and passes that path's name to the
 * moveonpath component on the same object, which looks the path up by name. In mode 1, low levels
 * limit the choice to the first few entries.
 */
using UnityEngine;

public class getpath : MonoBehaviour
{
    public GameObject[] allpath;

    // Use this for initialization
    void Start()
    {
        // This first pick is kept when mode 1 has a LevelID outside 1 to 10.
        int randomIndex = Random.Range(0, allpath.Length);

        {
            if (PlayerPrefs.GetInt("Game_modes", 0) == 1)
            {
                if (PlayerPrefs.GetInt("LevelID", 0) == 1)
                {
                    // Range(0, 5) yields 0 to 4, so levels 1 and 2 use the first five paths. Level
                    // 7 needs at least eleven entries.
                    randomIndex = Random.Range(0, 5);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 2)
                {
                    randomIndex = Random.Range(0, 5);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 3)
                {
                    randomIndex = Random.Range(0, 6);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 4)
                {
                    randomIndex = Random.Range(0, 7);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 5)
                {
                    randomIndex = Random.Range(0, 8);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 6)
                {
                    randomIndex = Random.Range(0, 9);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 7)
                {
                    randomIndex = Random.Range(0, 11);
                }
                else if (PlayerPrefs.GetInt("LevelID", 0) == 8 || PlayerPrefs.GetInt("LevelID", 0) == 9 || PlayerPrefs.GetInt("LevelID", 0) == 10)
                {
                    randomIndex = Random.Range(0, allpath.Length);
                }
            }
            else
            {
                randomIndex = Random.Range(0, allpath.Length);
            }
        }


        transform.position = allpath[randomIndex].transform.position;

        // The object needs a moveonpath component, and that component reads pathName in its own
        // Start.
        moveonpath moveonpath = GetComponent<moveonpath>();

        moveonpath.pathName = allpath[randomIndex].name;
    }

    // Update is called once per frame
    void Update()
    {

    }

}
