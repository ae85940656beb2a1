/*
 * On each Fire1 press, plays a sound and casts an unlimited-range ray along this object's forward
 * axis, passing the damage value to a Target on whatever the ray hits.
 */
using UnityEngine;

public class GunController : MonoBehaviour
{
    public AudioSource sound;
    public float damage = 10f;

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Shoot();
        }
    }

    void Shoot()
    {
        sound.Play();
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);
            Debug.Log(hit.transform.name);

            // Only the hit object itself is searched; a hit without a Target is logged and
            // otherwise ignored.
            Target target = hit.transform.GetComponent<Target>();

            if (target != null)
            {
                target.TakeDamage(damage);
            }
        }
    }
}
