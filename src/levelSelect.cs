/*
 * Paints a ten-button level grid from PlayerPrefs on Start. Each button is shown unlocked or
 * greyed with a lock, and 1, 2 or 3 of its star children are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Button child i maps to level i + 1, so the keys read run from "LockLevelID1" to
        // "LockLevelID10" and from "LevelStr1" to "LevelStr10".
        for(int i=0;i<10;i++)
        {
            // Unlocked buttons get full colour with the lock icon (child 2) hidden; locked ones
            // are tinted to half grey (128) with the lock shown.
            if(PlayerPrefs.GetInt("LockLevelID" + (i + 1), 0)==1)
            {
                transform.GetChild(0).GetChild(i).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                transform.GetChild(0).GetChild(i).GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                transform.GetChild(0).GetChild(i).GetComponent<Image>().color = new Color32(128, 128, 128,255);
                transform.GetChild(0).GetChild(i).GetChild(2).gameObject.SetActive(true);
            }

            // Child 1 holds three stars, and "LevelStr" turns on that many from the left. For
            // example, a stored value of 2 shows stars 0 and 1 and hides star 2. A missing or zero
            // value hides all three, and a value above 3 leaves them unchanged.
            if (PlayerPrefs.GetInt("LevelStr" + (i + 1), 0) != 0)
            {
                if(PlayerPrefs.GetInt("LevelStr" + (i + 1))==1)
                {
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
                }
                else if(PlayerPrefs.GetInt("LevelStr" + (i + 1)) == 2)
                {

                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
                }
                else if(PlayerPrefs.GetInt("LevelStr" + (i + 1)) == 3)
                {

                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(true);
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(true);
                    transform.GetChild(0).GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(true);
                }
            }
            else
            {
                transform.GetChild(0).GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(false);
                transform.GetChild(0).GetChild(i).GetChild(1).GetChild(1).gameObject.SetActive(false);
                transform.GetChild(0).GetChild(i).GetChild(1).GetChild(2).gameObject.SetActive(false);
            }

        
        }

    }

   
}
