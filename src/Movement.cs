/*
 * Moves the player's CharacterController from the axis input, turned by the main camera's yaw,
 * with jumping and gravity. It then places the camera 0.8 units above the controller.
 */
using UnityEngine;
using UnityEngine.XR;

public class Movement : MonoBehaviour
{
    CharacterController ch;
    float vy;

    void Start()
    {
        vy = 0.0f;
        ch = GetComponent<CharacterController>();
    }

    void Update()
    {

        float dx = Input.GetAxis("Horizontal");
        float dz = Input.GetAxis("Vertical");
        // 0.017453292 converts degrees to radians. With the minus sign, a yaw of 90 maps forward
        // input (dz = 1) to +x.
        float angle = -1.0f * 0.017453292f * Camera.main.transform.eulerAngles.y;
        Vector3 dir = new Vector3((dx * Mathf.Cos(angle) - dz * Mathf.Sin(angle)),
                                        0, (dx * Mathf.Sin(angle) + dz * Mathf.Cos(angle)));

        if (ch.isGrounded)
        {
            if (Input.GetButton("Jump"))
            {
                vy = +5.0f;
            }
            else
            {
                vy = 0;
            }
        }
        else
        {
            vy -= 20.0f * Time.deltaTime;
        }

        // Walking speed is 2.5 units per second, and a jump starts at 5 upward.
        dir *= 2.5f;
        dir.y = vy;

        ch.Move(dir * Time.deltaTime);
        InputTracking.disablePositionalTracking = true;

        Camera.main.transform.position = transform.position + new Vector3(0f, 0.8f, 0f);
    }
}
