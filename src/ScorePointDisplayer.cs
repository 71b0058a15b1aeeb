/*
 * Floats a score popup straight up by 2 units from its start position, then holds it at the top.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class ScorePointDisplayer : MonoBehaviour
{
    public List<Vector3> waypoints;
    private Vector3 currentWaypoint;
    public float speed = 5.0f;
    private int point;
    private float closeEnouth = 0.5f;
    public Vector3 position;
    public static ScorePointDisplayer instance { get; set; }
    // Use this for initialization
    void Start()
    {
        instance = this;
        // Start overwrites the first two entries, so the list must already hold at least two.
        waypoints[0] = position;

        waypoints[1] = new Vector3(position.x, position.y + 2f, position.z);

        // This copy is not used again; Update reads waypoints[point] directly.
        currentWaypoint = waypoints[point];
    }

    // Update is called once per frame
    void Update()
    {

        var rotation = Quaternion.LookRotation(waypoints[point] - transform.position, transform.TransformDirection(Vector3.forward));
        transform.rotation = Quaternion.Euler(0, 0, 0);




        transform.position = Vector3.MoveTowards(transform.position, waypoints[point], Time.deltaTime * speed);


        if (Vector3.Distance(transform.position, waypoints[point]) < closeEnouth)
        {
            // point never passes the last index, so once the top waypoint is reached, MoveTowards
            // just keeps it there.
            if (point + 1 < waypoints.Count)
            {
                point++;

            }

        }
    }
}
