using System.Collections;
using UnityEngine;

/// <summary>
/// On each bird: once it is hit, gives the death animation and fall time to play, then removes the
/// bird with its path parent.
/// </summary>
public class FreezBird : MonoBehaviour
{
    public IEnumerator destroyBird()
    {
        yield return new WaitForSeconds(2f);
        Destroy(transform.parent != null ? transform.parent.gameObject : gameObject);
    }
}
