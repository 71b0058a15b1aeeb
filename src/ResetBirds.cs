/*
 * Destroys birds or stray objects that reach this collider, removing whatever leaves the play
 * area.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResetBirds : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnCollisionEnter(Collision collision)
    {


        if (collision.gameObject.tag == "Bird")
        {
            Destroy(collision.gameObject);

        }







    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Bird")
        {
            // A "Bird" trigger belongs to a child, so its parent is destroyed to remove the whole
            // bird; "Untagged" and "Bird1" objects are destroyed directly.
            Destroy(other.transform.parent.gameObject);
        }
         if (other.gameObject.tag == "Untagged")
        {
            Destroy(other.gameObject);
        }
         if (other.gameObject.tag == "Bird1")
        {
            Destroy(other.gameObject);
        }
    }

  
}
