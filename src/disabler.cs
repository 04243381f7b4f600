using UnityEngine;

public class disabler : MonoBehaviour
{
    public GameObject hook;
    void Start()
    {
        // Keeps the hook template inactive; movement.throwhook activates each clone itself.
        hook.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
