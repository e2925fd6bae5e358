/*
 * Logs a message whenever this object's collider starts a collision.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    void Start ()
    {
	}

    void Update()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("collision!");
    }
}
