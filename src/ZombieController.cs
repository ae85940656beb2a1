/*
 * Drives an enemy that chases the Player-tagged object with a NavMeshAgent, speeds up over time,
 * and quits the application when it touches the player while alive; Target's death stops both
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class ZombieController : MonoBehaviour
{

    private GameObject Player;
    private Animator anim;
    private NavMeshAgent agent;
    private Collider deathTrigger;

    public float intDelay = 10;
    public float intIncrease = 0.5f;

    public void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        deathTrigger = GetComponent<SphereCollider>();
        Player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(Chase());
        StartCoroutine(SpeedInc(intIncrease,intDelay));
    }

    IEnumerator Chase()
    {
        while (true)
        {
            // Refreshed every 0.1 seconds so the path follows the moving player.
            agent.SetDestination(Player.transform.position);
            yield return new WaitForSeconds(0.1f);
        }
    }
    IEnumerator SpeedInc(float speedincrease, float delay)
    {
        while (true)
        {
            agent.speed += speedincrease;
            yield return new WaitForSeconds(delay);
            // Animation speed rises by half the step, after the wait: with the defaults the agent
            // gains 0.5 at once and the animator gains 0.25 ten seconds later.
            anim.speed += (speedincrease / 2);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        Target target = GetComponent<Target>();
        if (other.tag == "Player" && target.isdead == false)
        {
            Application.Quit();
            Debug.Log("Player was hit!");
        }
    }
}
