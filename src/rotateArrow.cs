/*
 * Steers a flying arrow along its velocity and resolves its hits. On entering a bird's trigger, it
 * scores through the bow's bowAndArrow and sticks to the bird. It then stops the bird's movement
 * scripts, lets the bird fall and asks for a new arrow. On leaving the trigger, it strips its own
 * physics and plays a random death animation. A hit on the object named "Cube" counts as a miss
 * and replaces the arrow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;








public class rotateArrow : MonoBehaviour {
    /// <summary>
    /// Set once the arrow has stuck in a bird; later collisions then only adjust its x position.
    /// </summary>
    private bool collisionOccurred;
    public GameObject arrowHead;
    public GameObject risingText;
    public GameObject bow;
    public AudioClip targetHit;
    private float alpha;
    private float life_loss;
    private GameObject bird;
    /// <summary>
    /// Shared position of the last bird killed, written on trigger exit.
    /// </summary>
    public static Vector3 birdPosition;
    private float speed;
   
    public Color color = Color.white;
    public static rotateArrow instance { get; set; }

    // Use this for initialization
    void Start()
    {
        float fade_time = 2f;
        // A two-second fade gives a loss rate of 1 / 2 = 0.5 per second, starting from full alpha
        // 1.
        life_loss = 1f / fade_time;
        alpha = 1.0f;
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Checking used to see if rigidbody component is attached to game object 
        if (transform.GetComponent<Rigidbody>() != null && GetComponent<Rigidbody>().velocity != Vector3.zero)
        {
            Vector3 dir = GetComponent<Rigidbody>().velocity;

            // This second angle allows us to position the arrow into the board
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            float angle1 = Mathf.Atan2(dir.z, dir.x) * Mathf.Rad2Deg;
            // The arrow is aimed in the x-y plane. While the bow is under 90 degrees, it also gets
            // yaw from the z velocity. For example, a velocity of (1, 1, 0) gives a roll of 45 and
            // a yaw of 0.
            if (bow.transform.eulerAngles.z < 90)
            {
                transform.eulerAngles = new Vector3(0f, -angle1, angle);
            }
            else
            {
                transform.eulerAngles = new Vector3(0f, 0f, angle);
            }
        }

       


    }



    /// <summary>
    /// Asks the first bowAndArrow found in the scene for a new arrow with true.
    /// </summary>
    public void rewardviedosuccessfully()
    {
        FindObjectOfType<bowAndArrow>().createArrow(true);
    }


    void OnCollisionEnter(Collision other)
    {



        // An arrow already in a bird only copies the other object's x position and does not run
        // the miss check below.
        if (collisionOccurred)
        {
            this.transform.position = new Vector3(other.transform.position.x, transform.position.y, transform.position.z);



            return;
        }


        // Hitting "Cube" is a miss: the bow spawns a replacement arrow, and this one is destroyed.
        if (other.transform.name=="Cube")
        {
            bow.GetComponent<bowAndArrow>().createArrow(false);
            Destroy(gameObject);
        }



        
    }


    void OnTriggerEnter(Collider other)
    {
        // Child 1 is hidden on every trigger entry, whatever is hit.
        transform.GetChild(1).gameObject.SetActive(false);

        if (other.transform.tag == "Bird")
        {
            print(other.gameObject.transform.parent.GetComponent<moveonpath>().speed);

            if (other.gameObject.GetComponent<MovingBird>().enabled)
            {
               speed= Mathf.RoundToInt(other.gameObject.GetComponent<MovingBird>().speed);
            }
            else if (other.gameObject.GetComponent<RandomGeneration>().enabled)
            {
                speed = Mathf.RoundToInt(other.gameObject.GetComponent<RandomGeneration>().speed);

            }
           else if (other.gameObject.GetComponent<Followpath>().enabled)
            {
                speed = Mathf.RoundToInt(other.gameObject.GetComponent<Followpath>().speed);

            }

           print("speed checker------------>" + speed);
			// Old blood effects are cleared so that only the one spawned by instiate for this hit
			// remains.
			GameObject[] bloodPrefabs = GameObject.FindGameObjectsWithTag("BloodParticle");
			foreach(GameObject bloodPrefab in bloodPrefabs)
			{
				Destroy (bloodPrefab);
			}
            bird = other.gameObject;
            other.gameObject.GetComponent<Rigidbody>().useGravity = true;

            // The score uses the speed of the parent's moveonpath. For example, 4.0 is at least
            // 3.8 and scores 20 points, while 3.0 scores 10.
            speed = other.gameObject.transform.parent.GetComponent<moveonpath>().speed;

            if (speed >= 3.8f)
            {
                bow.GetComponent<bowAndArrow>().setPoints(20, other.transform.position);

            }
            else
            {
                bow.GetComponent<bowAndArrow>().setPoints(10, other.transform.position);
            }
 
            // Parenting to the bird's child 1 carries the arrow along as the bird falls under the
            // gravity enabled above.
            transform.parent = other.gameObject.transform.GetChild(1);

            collisionOccurred = true;

            // All three movement scripts are switched off, so the bird only falls.
            other.transform.GetComponent<RandomGeneration>().enabled = false;
            other.transform.GetComponent<MovingBird>().enabled = false;
            other.transform.GetComponent<Followpath>().enabled = false;
            bow.GetComponent<bowAndArrow>().instiate(arrowHead.transform.position,"Bird");

            bow.GetComponent<bowAndArrow>().createArrow(true);
        
        }


        // "Bird1" targets always score 50 and stick to child 0 instead of child 1.
        if (other.transform.tag == "Bird1")
        {

            print("speed checker------------>" + speed);
			GameObject[] bloodPrefabs = GameObject.FindGameObjectsWithTag("BloodParticle");
			foreach(GameObject bloodPrefab in bloodPrefabs)
			{
				Destroy (bloodPrefab);
			}
			bird = other.gameObject;
			other.gameObject.GetComponent<Rigidbody>().useGravity = true;
            bow.GetComponent<bowAndArrow>().setPoints(50, other.transform.position);

			transform.parent = other.gameObject.transform.GetChild(0);

			collisionOccurred = true;

			other.transform.GetComponent<RandomGeneration>().enabled = false;
			other.transform.GetComponent<MovingBird>().enabled = false;
			other.transform.GetComponent<Followpath>().enabled = false;
			bow.GetComponent<bowAndArrow>().instiate(arrowHead.transform.position,"Bird1");
			  bow.GetComponent<bowAndArrow>().createArrow(true);

		}





       
	}

	void OnTriggerExit(Collider other)
	{

		if (other.transform.tag == "Bird")
		{
			Soundmanager.instance.Bird_Dying_Soundbutton();
			rotateArrow.birdPosition = other.transform.position;
			// Removing both colliders and the arrow's rigidbody stops any further trigger or
			// collision from this pair.
			Destroy (gameObject.GetComponent<Collider> ());
			Destroy (other.GetComponent<Collider> ());
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().isKinematic = true;
			transform.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
			Destroy (transform.GetComponent<Rigidbody> ());


           // The integer Range excludes its upper bound, so it gives 0 to 3 with equal odds. Cases
           // 2 and 3 also enable the BirdDie or BirdDie2 script.
           int rand= UnityEngine.Random.Range(0,4);
            print("random---------------->" + rand);
           
            

            if (rand == 0)
            {
                other.gameObject.GetComponent<Animator>().Play("BirdDie1");

            }
            else if (rand == 1)
            {
                other.gameObject.GetComponent<Animator>().Play("BirdDie2");

                
            }

            else if(rand == 2)
            {
                other.gameObject.GetComponent<Animator>().Play("BirdDie2");
                other.GetComponent<BirdDie>().enabled = true;
            }
            else 
            {
                other.gameObject.GetComponent<Animator>().Play("BirdDie2");
                other.GetComponent<BirdDie2>().enabled = true;
            }
          
           
   
            // The removal coroutine runs on this arrow's MonoBehaviour, not on the bird's.
            StartCoroutine(other.gameObject.GetComponent<FreezBird>().destroyBird());
           
            
		}

        if (other.transform.tag == "Bird1")
        {
            Soundmanager.instance.Bird_Dying_Soundbutton();
            rotateArrow.birdPosition = other.transform.position;
            Destroy(gameObject.GetComponent<Collider>());
            Destroy(other.GetComponent<Collider>());
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().isKinematic = true;
            transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
            Destroy(transform.GetComponent<Rigidbody>());


            // Same four-way draw as above, with the "Bird1" death clips.
            int rand1 = UnityEngine.Random.Range(0, 4);
            print("random---------------->" + rand1);

            
                if (rand1 == 0)
                {
                    other.gameObject.GetComponent<Animator>().Play("BirdDie2_1");

                }
                else if (rand1 == 1)
                {
                    other.gameObject.GetComponent<Animator>().Play("BirdDie2_2");


                }

                else if (rand1 == 2)
                {
                    other.gameObject.GetComponent<Animator>().Play("BirdDie2_2");
                    other.GetComponent<BirdDie>().enabled = true;
                }
                else
                {
                    other.gameObject.GetComponent<Animator>().Play("BirdDie2_3");
                    other.GetComponent<BirdDie2>().enabled = true;
                }
            


           
             
            
            StartCoroutine(other.gameObject.GetComponent<FreezBird>().destroyBird());
        }




    }
    /// <summary>
    /// Assigns the bow whose bowAndArrow handles scoring, effects and the next arrow.
    /// </summary>
    public void setBow(GameObject _bow)
    {
        bow = _bow;
    }
}
