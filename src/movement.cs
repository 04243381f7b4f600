/*
 * Carries out player actions requested by handlekeys. Walking, hook release, hook pulling and
 * prong throws set flags that Update consumes, while jump, rotation, take and fixhook act at once.
 * Update also picks animation and facing from horizontal velocity and sets drag and move force
 * from groundcheck.
 */
using UnityEngine;
using UnityEngine.UI;
public class movement : MonoBehaviour
{
    bool left;
    bool right;
    public Rigidbody2D player;
    public groundcheck onf;
    public GameObject throwable;
    public GameObject hookobj;
    Vector3 mouse;
    Vector3 rotation;
    public RectTransform image;
    int prongcount;
    public collector collect;
    GameObject hook;
    bool hooked;
    bool pull;
    bool release;
    /// <summary>
    /// 0 is idle, 1 running right, 2 running left.
    /// </summary>
    int state;
    public Animation anim;
    public Transform spritedir;
    float speed;
    public Text Ptext;
    bool thr;
    void Start()
    {
        thr = false;
        state = 0;
        pull = false;
        hooked = false;

        player.constraints = RigidbodyConstraints2D.FreezeRotation;
       
        
        left = false;
        right = false;
        prongcount = 0;
        anim.Play("idle");


    }

    // Update is called once per frame
    private void Update()
    {
        if(thr)
        {
            throwprong2();
            thr = false;
        }
        Ptext.text = "X" + prongcount.ToString();
        if (player.velocity.x > 1)
        {
            // Checking state stops the animation restarting every frame while the direction holds.
            if (state != 1)
            {
                this.spritedir.localScale = new Vector3(0.2F, 0.2F, 0.2f);
                anim.Play("running");
                state = 1;
            }
        }
        else
        {
            if (player.velocity.x < -1)
            {
                if (state != 2)
                {
                    this.spritedir.localScale = new Vector3(-0.2F, 0.2F, 0.2f);
                    anim.Play("running");
                    state = 2;
                }
            }
            else
            {
                // Idle keeps the last facing because the scale is left as it is.
                if (player.velocity.x >= -1 && player.velocity.x <= 1)
                {
                    if (state != 0)
                    {
                        
                        

                        anim.Play("idle");
                        state = 0;
                    }
                    }
                    
            }
        }
        
        
        // Flags are cleared after use so a held key must re-request force each frame.
        if (left==true)
        {
            // speed comes from the previous Update's ground check, and it is 0 on the first frame
            // because the field starts at 0.
            player.AddForce(new Vector2(-speed, 0));
            left = false;
            
            
        }
        
        
       
        
        if (right==true)
        {
            player.AddForce(new Vector2(speed, 0));
            right =false;
        }
        if (pull==true)
        {

            
            hook_init hookcomp = this.hook.GetComponentInChildren(typeof(hook_init)) as hook_init;

            // When pull reports the rope at takedist or shorter, the hook object is destroyed and
            // hooked is cleared, allowing a new throw.
            if (hookcomp.pull())
            {
                hooked = false;
                Destroy(hookcomp.gameObject);
            }
            
            pull = false;
        }
        if (release==true)
        {
            hook_init hookcomp = this.hook.GetComponentInChildren(typeof(hook_init)) as hook_init;
            hookcomp.release();
            release = false;
        }
        
        if (onf.onfloor)
        {
            // Grounded, drag is 20 and force 100; airborne, drag is 1 and force 10, so steering in
            // the air is weaker.
            player.drag = 20.0f;
            speed = 100.0f;
        }
        else
        {
            player.drag = 1.0f;
            speed = 10f;
        }
       // rotation is shown on the UI image and given to each thrown prong.
       image.eulerAngles = rotation;
        
    }
    public void goleft()
    {
        left = true;
    }
    public void jump()
    {
        // Jumps only while grounded; with GetKeyDown in handlekeys, one press gives one upward
        // push of 250.
        if (onf.onfloor)
            player.AddForce(new Vector2(0, 250));

    }
    public void throwprong()
    {
        // The throw itself runs in movement's Update through throwprong2.
        thr = true;
       

    }
    public void throwprong2()
    {
        float forcespeed = 70f;
        if (prongcount > 0)
        {
            GameObject prong = Instantiate(throwable);
            prong.SetActive(true);
            prong.transform.position = player.transform.position;
            prong.transform.eulerAngles = rotation;

            Rigidbody2D bullet_rigid = prong.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;

            Vector3 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float distX = mousepos.x - player.transform.position.x;
            float distY = mousepos.y - player.transform.position.y;
            float distZ = mousepos.z - player.transform.position.z;
            // Force scales with cursor distance, so a cursor 2 units to the right gives force 140
            // on x; z is dropped when the force is passed to the 2D body.
            Vector3 force = new Vector3(distX * forcespeed, distY * forcespeed, distZ * forcespeed);
            bullet_rigid.AddForce(force);
            prongcount--;
        }
    }
    public void rotateright()
    {
        // E turns 15 degrees clockwise and Q turns counterclockwise; the angle is never wrapped.
        rotation = new Vector3(0, 0, rotation.z - 15);
    }
    public void rotateleft()
    {
        rotation = new Vector3(0, 0, rotation.z + 15);
    }
    public void goright()
    {
        right = true;
    }
    public void take()
    {
       // Picks up the first listed collectable, destroying it and adding one prong.
       if (collect.collist.Count>0)
        {

            Destroy(collect.collist[0].gameObject);
            prongcount++;
        }
    }
    public void fixhook()
    {
        if (hooked)
        {
            hook_init hookcomp = this.hook.GetComponentInChildren(typeof(hook_init)) as hook_init;
            hookcomp.fix();
        }
    }
    public void releasehook()
    {
        if(hooked)
        { release = true; }
    }
    public void throwhook()
    {
        float spawndist = 1f;
        float forcespeed=20f;
        if (!hooked)
        {
            hook = Instantiate(hookobj);
            Vector3 mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Rigidbody2D bullet_rigid = hook.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;

            float distX = mousepos.x - player.transform.position.x;
            float distY = mousepos.y - player.transform.position.y;
            float distZ = 0;
            // hypo normalizes the offset so the hook spawns 1 unit from the player toward the
            // cursor: offset (4, 3) gives hypo 5 and spawn offset (0.8, 0.6).
            float hypo = Mathf.Sqrt(distX * distX + distY * distY);
            hook.transform.position=new Vector3(player.transform.position.x+spawndist*distX/hypo, player.transform.position.y + spawndist * distY/hypo, distZ);
            // Atan2 measures from the x axis, and subtracting 90 turns the hook's local up toward
            // the cursor; (4, 3) gives about -53 degrees.
            float angle = Mathf.Atan2(distY, distX) * Mathf.Rad2Deg - 90;
            hook.transform.eulerAngles = new Vector3(0, 0, angle);
            hook.SetActive(true);
            // Unlike the spawn position, the force uses the raw offset, so (4, 3) gives (80, 60).
            Vector3 force = new Vector3(distX * forcespeed, distY * forcespeed, distZ * forcespeed);
            bullet_rigid.AddForce(force);
            hooked = true;
        }
       

    }
    public void pullhook()
    {
        if(hooked)
        {
            pull = true;
        }
    }
  


}
