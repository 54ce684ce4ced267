/*
 * Starts as a bomb. After 1.5 s it enables its animator, plays knockup 1, swaps its circle
 * collider for the polygon collider, and from then on Update pushes it right at 0.5 units/s while
 * keeping its vertical speed. Ten seconds later it plays knockup 2 and is destroyed 0.5 s after
 * that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bomknockUp : MonoBehaviour
{
    public bool check;
    public void Start()
    {
        StartCoroutine(time());
    }
    IEnumerator time()
    {


        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        check = true;
        gameObject.GetComponent<Animator>().SetInteger("knockup", 1);
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<PolygonCollider2D>().enabled = true;
        yield return new WaitForSeconds(10f);
        gameObject.GetComponent<Animator>().SetInteger("knockup", 2);
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);

    }
    void Update()
    {
        if (check)
        {
            // Rigidbody2D.velocity is a Vector2, so the z value of 1 is dropped.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0.5f, gameObject.GetComponent<Rigidbody2D>().velocity.y, 1f);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // IgnoreLayerCollision is a global physics setting, so any hit turns off contacts between
        // layers 11 and 10 for every object on them.
        Physics2D.IgnoreLayerCollision(11, 10);
    }
}
