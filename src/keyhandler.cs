using UnityEngine;
using UnityEngine.SceneManagement;
public class keyhandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button leaves the title screen.
        if(Input.anyKey)
        {
            SceneManager.LoadScene("TheGame");
        }
    }
}
