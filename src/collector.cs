/*
 * Keeps a list of "collectable"-tagged colliders currently overlapping this object's trigger,
 * which movement.take reads to pick one up.
 */
using System.Collections.Generic;
using UnityEngine;

public class collector : MonoBehaviour
{
    CircleCollider2D col;
    public List<Collider2D> collist;
    void Start()
    {
        collist = new List<Collider2D>();


        col= this.gameObject.GetComponentInParent(typeof(CircleCollider2D)) as CircleCollider2D;


    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The Contains check keeps a collider from being listed twice if its enter event repeats.
        if (!collist.Contains(collision))
        {
            if (collision.tag == "collectable")
            {
                collist.Add(collision);
                
            }
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {

        // Only tagged colliders were added, so only they are removed.
        if (collision.tag == "collectable")
        {
            collist.RemoveAt(collist.IndexOf(collision));
           
        }

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
