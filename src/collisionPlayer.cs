/*
 * Tracks ground contact from 2D collisions. Touching Ground, vatcan or zombiechan sets check
 * (allowing a jump), chamdat and checkgate, sets the main camera's orthographic size to 2, and
 * picks the child animator's walk or idle status from ControllerPlayer.checkdi. Leaving Ground or
 * vatcan clears only chamdat.
 */
using UnityEngine;

public class collisionPlayer : MonoBehaviour
{
    public bool check = false;
    public bool checkgate = false;
    public bool chamdat = false;
    public static collisionPlayer instance;
    void Awake()
    {
        instance = this;
    }
    private void OnCollisionExit2D(Collision2D target)
    {
       if(target.gameObject.tag == "Ground" || target.gameObject.tag == "vatcan")
        {
            chamdat = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D target)
    {
        if (target.gameObject.tag == "Ground" || target.gameObject.tag == "vatcan" || target.gameObject.tag == "zombiechan")
        {
            // checkgate is never cleared in this class, so after the first landing controlGate
            // stops spawning for the rest of the scene.
            checkgate = true;
            Camera.main.orthographicSize = 2;
            check = true;
            chamdat = true;
            if (ControllerPlayer.instance.checkdi)
            {
                transform.gameObject.transform.GetChild(0).GetComponent<Animator>().SetInteger("status", 1);
            }
            else
            {
                transform.gameObject.transform.GetChild(0).GetComponent<Animator>().SetInteger("status", 0);
            }
        }
        
    }
}
