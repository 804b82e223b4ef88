/*
 * Sets this object's AudioSource mute from a ray cast each frame from 0.8 units above the player
 * along the main camera's forward direction against the Targetting layer. The first hit starts
 * looping playback. From then on a hit mutes the sound and a miss unmutes it.
 */
using UnityEngine;

public class FootstepToggle : MonoBehaviour
{
    private AudioSource audios;
    private bool audiosToggle;
    private Transform player;
    private bool levelActive;

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        audios = GetComponent<AudioSource>();
        levelActive = false;
        audios.loop = false;
        audios.mute = true;
    }

    void Update()
    {
        Vector3 top = player.position + new Vector3(0f, 0.8f, 0f);
        Vector3 topForward = Camera.main.transform.TransformDirection(Vector3.forward);

        int mask = LayerMask.GetMask("Targetting");
        if (Physics.Raycast(top, topForward, Mathf.Infinity, mask))
        {
            // Play is called only once, so later hits and misses just toggle mute on the running
            // loop.
            if (!levelActive)
            {
                levelActive = true;
                audios.mute = true;
                audios.loop = true;
                audios.Play();
            }
            else
            {
                audios.mute = true;
            }
        }
        else
        {
            audios.mute = false;
        }
    }
}
