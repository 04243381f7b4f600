using UnityEngine;
using UnityEngine.SceneManagement;
public class starter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Boot scene that only forwards to the title screen.
        SceneManager.LoadScene("startscreen");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
