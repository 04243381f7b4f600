/*
 * Sets onfloor while any collider, of any tag, overlaps this object's trigger; movement reads it
 * for jumping, drag and move force.
 */
using System.Collections.Generic;
using UnityEngine;

public class groundcheck : MonoBehaviour
{
    BoxCollider2D col;
    List<Collider2D> collist;
    public bool onfloor;
    void Start()
    {
        collist = new List<Collider2D>();
        onfloor = false;
        col= this.gameObject.GetComponentInParent(typeof(BoxCollider2D)) as BoxCollider2D;


    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Duplicates are skipped, so each collider is counted once.
        if (!collist.Contains(collision))
        {
            collist.Add(collision);
        }
        
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        
        collist.RemoveAt(collist.IndexOf(collision));

    }
    // Update is called once per frame
    void Update()
    {
        // Two overlapping floor pieces keep onfloor true until both have exited.
        if (collist.Count==0)
        {
            onfloor = false;
        }
        else
        {
            onfloor = true; 
        }
        
    }
}
