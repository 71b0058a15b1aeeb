/*
 * Starts loading the "Home" scene in the background as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SplashScreen : MonoBehaviour
{
    public Image image;
    void Start()
    {
        SceneManager.LoadSceneAsync("Home");
    }

}
