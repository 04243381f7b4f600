/*
 * Lets a thrown prong fly without spinning, then, on touching ground or a collectable, pins it in
 * place and makes its collider solid.
 */
using UnityEngine;

public class prong : MonoBehaviour
{
    Rigidbody2D movement;
    BoxCollider2D col;
 
    void Start()
    {
        movement = this.gameObject.GetComponentInParent(typeof(Rigidbody2D)) as Rigidbody2D;
        
        col = this.gameObject.GetComponentInParent(typeof(BoxCollider2D)) as BoxCollider2D;

        movement.constraints = RigidbodyConstraints2D.FreezeRotation;


    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "ground" || collision.tag == "collectable")
        {
            movement.constraints = RigidbodyConstraints2D.FreezeAll;
            
            // With isTrigger off, other bodies now collide with it instead of passing through.
            col.isTrigger = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
