/*
 * Spawns copies of the enemy prefab at this object's position and rotation on a repeating timer.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject enemy;
    public float minDelay = 12f;
    public float maxDelay = 25f;
    private float delay;
    private float currentNum;

    void Awake()
    {
        // Picked once, so every spawn uses the same interval, for example one enemy every 18
        // seconds.
        delay = Random.Range(minDelay, maxDelay);
    }
    void Update()
    {
        currentNum += Time.deltaTime;
        if (currentNum >= delay)
        {
            Instantiate(enemy, transform.position, transform.rotation);
            currentNum = 0;
        }
    }
}
