using UnityEngine;

/// <summary>
/// On the main camera: follows a shot arrow's x and y, and goes back to where it started on reset.
/// </summary>
public class camMovement : MonoBehaviour
{
    GameObject arrow;
    Vector3 startPosition;

    void Awake()
    {
        startPosition = transform.position;
    }

    void LateUpdate()
    {
        if (arrow != null)
        {
            transform.position = new Vector3(arrow.transform.position.x, arrow.transform.position.y, startPosition.z);
        }
    }

    public void setArrow(GameObject _arrow)
    {
        arrow = _arrow;
    }

    public void resetCamera()
    {
        arrow = null;
        transform.position = startPosition;
    }
}
