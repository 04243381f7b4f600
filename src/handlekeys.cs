/*
 * Maps keyboard and mouse input to movement's actions: held A/D call every frame, while W, Space,
 * E, Q and F trigger only on the press frame.
 */
using UnityEngine;

public class handlekeys : MonoBehaviour
{
    public movement player;
    void Start()
    {
        
    }

    /// <summary>
    /// Input is polled in Update, once a frame, so each GetKeyDown/GetKeyUp is seen once.
    /// </summary>
    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {

            player.goleft();


        }

        if(Input.GetKey(KeyCode.D))
        {

            player.goright();


        }
        if (Input.GetKeyDown(KeyCode.W))
        {

            player.jump();


        }

        if (Input.GetKeyDown(KeyCode.Space))
        {

            player.throwprong();


        }

        if (Input.GetKeyDown(KeyCode.E))
        {

            player.rotateright();


        }
        if (Input.GetKeyDown(KeyCode.Q))
        {

            player.rotateleft();


        }
        if (Input.GetKeyDown(KeyCode.F))
        {

            player.take();


        }
        // On the press frame the held check below also runs, so a freshly thrown hook is marked
        // for release at once.
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {

            player.throwhook();


        }
        if (Input.GetKey(KeyCode.Mouse0))
        {

            player.releasehook();


        }
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {

            // Letting go re-enables the rope that holding had switched off.
            player.fixhook();


        }

        // Holding the right button pulls the rope in a step every frame.
        if (Input.GetKey(KeyCode.Mouse1))
        {

            player.pullhook();


        }


    }
}
