using UnityEngine;

public class potrait : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Forces portrait orientation when this object starts.
        Screen.orientation = ScreenOrientation.Portrait;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
