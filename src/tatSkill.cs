/*
 * Deactivates this skill object when its trigger touches a vatcan-tagged object or anything on
 * layer 8. It then sets status 0 on the Animator of its parent's first child.
 */
using UnityEngine;

public class tatSkill : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag == "vatcan" || target.gameObject.layer == 8)
        {
            gameObject.SetActive(false);
            transform.parent.GetChild(0).GetComponent<Animator>().SetInteger("status", 0);
        }
    }
}
