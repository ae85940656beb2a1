/*
 * Holds an enemy's health; hits play a hurt sound while health stays positive, and the first drop
 * to zero starts a death sequence that freezes the enemy and destroys it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Target : MonoBehaviour
{
    public float health = 50f;
    Animator animator;
    public bool isdead;
    UnityEngine.AI.NavMeshAgent agent;
    public AudioSource hurtSound;
    public AudioSource dieSound;

    void Awake()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    public void TakeDamage(float amount)
    {
        health -= amount;

        if (health > 0)
            hurtSound.Play();

        // With 50 health and 10 damage, the fifth hit leaves 0, which skips the hurt sound and
        // starts the death; isdead keeps later hits from starting it again.
        if (health <= 0f && !isdead)
        {
            Die();
            isdead = true;
        }
            
    }

    void Die()
    {
        StartCoroutine(Death());
    }
    IEnumerator Death()
    {
        while (true)
        {
            GetComponent<ZombieController>().StopAllCoroutines();
            agent.speed = 0;
            dieSound.Play();
            animator.SetTrigger("Die");
            yield return new WaitForSeconds(3);
            Destroy(this.gameObject);
        }
    }
}
