using UnityEngine;

/// <summary>
/// Spawns one of its bird prefabs every few seconds of game time while enabled; bowAndArrow turns
/// it off behind the start panel and once the run is over.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject[] birds;
    public float spawnInterval = 3f;
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= spawnInterval)
        {
            timer = 0;
            GameObject bird = birds[Random.Range(0, birds.Length)];
            Instantiate(bird, bird.transform.position, bird.transform.rotation);
        }
    }
}
