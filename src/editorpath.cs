/*
 * Draws the path in the Scene view. Every gizmo pass rebuilds path_objs from all descendant
 * transforms in hierarchy order, joins consecutive ones with lines, and marks each point after the
 * first with a sphere.
 */
using System.Collections.Generic;
using UnityEngine;

public class editorpath : MonoBehaviour
{
    Transform[] theArray;

    public Color ratcolor = Color.white;

    public List<Transform> path_objs = new List<Transform>();

    void OnDrawGizmos()
    {
        Gizmos.color = ratcolor;
        // get component in children 
        theArray = GetComponentsInChildren<Transform>();

        //clear array
        path_objs.Clear();

        foreach (Transform path_obj in theArray)
        {
            // GetComponentsInChildren includes this transform itself, so it is left out of the
            // path.
            if (path_obj != transform)
            {
                path_objs.Add(path_obj);
            }
        }

        for (int i = 0; i < path_objs.Count; i++)
        {
            Vector3 position = path_objs[i].position;

            if (i > 0)
            {
                Vector3 previous = path_objs[i - 1].position;

                Gizmos.DrawLine(previous, position);

                Gizmos.DrawWireSphere(position, 0.25f);
            }

        }
    }

}
