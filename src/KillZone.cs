/*
 * Ends the application when a collider tagged Player enters this object's trigger volume.
 */
using UnityEngine;

public class KillZone : MonoBehaviour
{
    private Collider Trigger;

    void Start()
    {
        Trigger = GetComponent<Collider>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Application.Quit();
            Debug.Log("Player would have died!");
        }
    }
}
