/*
 * Turns this object every frame to face the player-tagged object.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        transform.LookAt(GameObject.FindWithTag("Player").transform);
    }
}
