/*
 * Lets the object fall once a Player-tagged object stops touching it, by switching its Rigidbody
 * to dynamic with gravity on.
 */
using UnityEngine;

public class Gravity : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.tag != "Player")
            return;
        
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
