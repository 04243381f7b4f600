/*
 * Drives a thrown hook's rope: a DistanceJoint2D that movement enables, disables or shortens, and
 * a LineRenderer drawn each frame from the joint's body to the hand.
 */
using UnityEngine;

public class hook_init : MonoBehaviour
{
    DistanceJoint2D rope;
    LineRenderer myline;
    int counter;
    bool oldoldval;
    float pullspeed= 0.2F;
    public GameObject hand;
    float takedist = 0.2f;
    void Start()
    {
        counter = 0;
        rope = this.gameObject.GetComponentInParent(typeof(DistanceJoint2D)) as DistanceJoint2D;
        myline = this.gameObject.GetComponentInParent(typeof(LineRenderer)) as LineRenderer;
        rope.enabled = false;
        myline.positionCount = 2;
        myline.startWidth = 0.03f;
        myline.endWidth = 0.03f;
    }
    public bool pull()
    {
        if (!rope.enabled)
        {
            rope.enabled = true;
        }
        // Each call shortens the rope by 0.2; from 0.5 it goes to 0.3, then 0.1, which is within
        // takedist and returns true.
        rope.distance -= pullspeed;
        if (rope.distance<=takedist)
        {
            Destroy(myline);
            return true;
        }
        return false;
    }
    public void release()
    {
        rope.enabled = false;
    }
    public void fix()
    {
        rope.enabled = true;
    }
    private void OnApplicationPause(bool pause)
    {
    }
    // Update is called once per frame
    void Update()
    {



        bool newval = rope.enabled;

        // In each cycle of nine frames the rope is forced off for one frame, then on the next
        // frame its enabled state from before that is restored.
        if (counter < 8)
        {
            if (counter == 0)
            {
                newval = oldoldval;
            }


            rope.enabled = newval;
            oldoldval = newval;

            counter++;
        }
        else
        {
            oldoldval = rope.enabled;
            rope.enabled = false;
            counter = 0;


        }
        myline.SetPosition(0, rope.attachedRigidbody.position);
        myline.SetPosition(1, hand.transform.position);
    }
}
