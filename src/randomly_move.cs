using UnityEngine;
using UnityEngine.AI;

public class randomly_move : MonoBehaviour
{
    public NavMeshAgent nav;
    public int newtarget;

    public float speed;
    public float timer;

    public Vector3 target;
    void Start()
    {

        nav = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Seconds between destinations, in whole numbers; with 0 a new destination is chosen every
        // frame.
        if (timer >= newtarget)
        {
            newTarget();

            timer = 0;
        }
    }
    void newTarget()
    {
        float x = gameObject.transform.position.x;
        float z = gameObject.transform.position.z;
        // The new point lies within 100 of the current one on x and z.
        float x1 = Random.Range(x - 100, x + 100);
        float z1 = Random.Range(z - 100, z + 100);

        target = new Vector3(x1, gameObject.transform.position.y, z1);
        nav.SetDestination(target);
    }
    // Moving Around Randomly!!  





}
