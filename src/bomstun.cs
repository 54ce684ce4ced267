/*
 * After 3 s, enables the animator, switches to the polygon collider as a trigger, and removes the
 * Rigidbody2D so the bomb no longer moves under physics. The object is destroyed 10 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bomstun : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(time());
    }
    IEnumerator time()
    {


        yield return new WaitForSeconds(3f);
        gameObject.GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
        Destroy(gameObject.GetComponent<Rigidbody2D>());
        yield return new WaitForSeconds(10f);
        Destroy(gameObject);

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // A global setting: any hit turns off collisions between layers 9 and 10 for every object
        // on them.
        Physics2D.IgnoreLayerCollision(9, 10);
    }
}
