/*
 * Places the camera between the player and the mouse cursor each frame.
 */
using UnityEngine;

public class cameramovement : MonoBehaviour
{
    public Transform player;
    Vector3 mouse;
    float Mo;
    void Start()
    {



        Mo = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // For example, player x 0 and cursor x 10 give camera x 3; z is kept.
        transform.position = new Vector3(player.position.x+ (mouse.x-player.position.x)*Mo, player.position.y+ (mouse.y - player.position.y) * Mo, transform.position.z);
    }
}
