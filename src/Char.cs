/*
 * A queued customer that walks 0.1 units per frame toward targets held by CharAutoMove.instance:
 * first its queue slot posMove[pos], then the buy point posBuy, then posLast, where it destroys
 * itself. Update checks the three flags in turn, and each flag is cleared once its target is
 * reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Char : MonoBehaviour
{
    public static Char instance;
    int pos;
    bool blBuy;
    bool blUpdatePos;
    bool buyDone;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    public void Buy()
    {
        blBuy = true;
        // Clearing the slot move stops Update from pulling toward posMove and posBuy in the same
        // frame.
        blUpdatePos = false;
    }
    IEnumerator sanpham()
    {
        yield return new WaitForSeconds(3f);
        if(PlayerPrefs.GetInt("slproduct")>0)
        {
            blBuy = true;
            PlayerPrefs.SetInt("slproduct", PlayerPrefs.GetInt("slproduct") - 1);
        }  
        StartCoroutine(sanpham());
    }
    public void UpdatePossition(int pos)
    {
        // pos indexes CharAutoMove.posMove, so it must be below that array's length.
        this.pos = pos;
        blUpdatePos = true;
    }
    void Update()
    {
        if (blUpdatePos)
        {
            transform.position = Vector3.MoveTowards(transform.position, CharAutoMove.instance.posMove[pos].position, 0.1f);
            if (transform.position == CharAutoMove.instance.posMove[pos].position)
            {
                blUpdatePos = false;
            }
        }
        if (blBuy)
        {
            transform.position = Vector3.MoveTowards(transform.position, CharAutoMove.instance.posBuy.position, 0.1f);
            if (transform.position == CharAutoMove.instance.posBuy.position)
            {
                blBuy = false;
                // After a 0.5 s pause, wait sets buyDone, which starts the walk to posLast.
                StartCoroutine(wait());
            }
        }
        if (buyDone)
        {
            transform.position = Vector3.MoveTowards(transform.position, CharAutoMove.instance.posLast.position, 0.1f);
            if (transform.position == CharAutoMove.instance.posLast.position)
            {
                buyDone = false;
                Destroy(gameObject);
            }
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        buyDone = true;
    }
    /// <summary>
    /// Forwards to CharAutoMove.BuyItem, which serves slot 0 of the queue.
    /// </summary>
    void StartBuy()
    {
        
        CharAutoMove.instance.BuyItem();
    }

}
