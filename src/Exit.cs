/*
 * Loads the "Happy Ending" scene once the player-tagged object comes within sqrt(5), about 2.24
 * units, of this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit : MonoBehaviour
{
    private Transform player;

    void Start()
    {
        // Needs an object tagged Player to exist when Start runs.
        player = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {
        if ((player.position - gameObject.transform.position).sqrMagnitude < 5f)
        {
            Debug.Log("Alive");
            SceneManager.LoadScene("Happy Ending");
        }
    }
}
