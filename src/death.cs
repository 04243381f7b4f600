using UnityEngine;
using UnityEngine.SceneManagement;
public class death : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Restarts by reloading the whole scene, so all level state resets.
        if (collision.tag == "player")
        {
            SceneManager.LoadScene("TheGame");
        }
    }
    void Update()
    {
        
    }
}
