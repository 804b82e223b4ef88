/*
 * Runs an enemy that stays still while the player's gaze ray hits the Targetting layer and chases
 * when it misses. At start the camera shows only that layer on black. The first hit destroys the
 * instruction object and reveals the scene and skybox. After that, each miss turns the enemy red,
 * moves it toward the player, and loads Dead on contact.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveToPlayer : MonoBehaviour
{
    private bool levelActive;
    private CharacterController ch;
    private Transform player;
    private float vy;
    private Color blue;

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        ch = GetComponent<CharacterController>();
        levelActive = false;
        Camera.main.cullingMask = LayerMask.GetMask("Targetting");
        Camera.main.backgroundColor = Color.black;
        Camera.main.clearFlags = CameraClearFlags.SolidColor;
        blue = new Color(0.2f, 0.5f, 0.9f);
    }

    void Update()
    {
        Vector3 top = player.position + new Vector3(0f, 0.8f, 0f);
        Vector3 topForward = Camera.main.transform.TransformDirection(Vector3.forward);

        int mask = LayerMask.GetMask("Targetting");
        if (Physics.Raycast(top, topForward, Mathf.Infinity, mask))
        {
            gameObject.GetComponent<Renderer>().material.color = Color.green;
            gameObject.GetComponent<ParticleSystemRenderer>().material.color = blue;
            if (!levelActive)
            {
                levelActive = true;
                Destroy(GameObject.FindWithTag("instruction"));
                // 0xFFFF turns on layers 0 through 15 only; layers 16 to 31 stay hidden.
                Camera.main.cullingMask = 0xFFFF;
                Camera.main.clearFlags = CameraClearFlags.Skybox;
            }
        }
        else
        {
            // Before the first hit the enemy neither turns red nor moves.
            if (!levelActive)
            {
                return;
            }
            gameObject.GetComponent<Renderer>().material.color = Color.red;
            gameObject.GetComponent<ParticleSystemRenderer>().material.color = Color.red;
            Vector3 dir = player.position - gameObject.transform.position;
            dir.Normalize();
            // Horizontal speed is 9 units per second. The vy value then replaces the y part, so
            // falling speed grows by 20 per second while airborne.
            dir *= 9.0f;

            if (ch.isGrounded)
            {
                vy = 0.0f;
            }
            else
            {
                vy -= 20.0f * Time.deltaTime;
            }
            dir.y = vy;

            ch.Move(dir * Time.deltaTime);
            // Contact means the distance is under sqrt(3.5), about 1.87 units.
            if ((player.position - gameObject.transform.position).sqrMagnitude < 3.5)
            {
                Debug.Log("Dead");
                SceneManager.LoadScene("Dead");
            }
        }
    }
}
