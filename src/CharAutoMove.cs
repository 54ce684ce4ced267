/*
 * Runs the shop queue: InitChar puts one random character in each posMove slot, and BuyItem serves
 * the customer in slot 0 while products remain. A sale sends that customer off through Buy, moves
 * every other customer forward one slot, spawns a new random character in the last slot, and
 * destroys the last child of posproduct1. It also pays coins by that product's id and gives one
 * core or one metal. Start sizes obChar and charLive to posMove, so InitChar must run after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharAutoMove : MonoBehaviour
{
    public static CharAutoMove instance;
    public Transform[] posMove;
    public Transform posBuy;
    public Transform posLast;
    GameObject[] obChar;
    Char[] charLive;
    bool check;
    public GameObject posproduct1,shopper;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // obChar and charLive are parallel arrays, and index i in each is the customer standing at
        // posMove[i].
        obChar = new GameObject[posMove.Length];
        charLive = new Char[posMove.Length];
        StartCoroutine(chay1s());


    }
    IEnumerator chay1s()
    {
        check = true;
        yield return new WaitForSeconds(1f);
        StartCoroutine(chay1s());
    }
    public void InitChar()
    {
        for (int i = 0; i < posMove.Length; i++)
        {
            obChar[i] = Instantiate(managerChar.instance.character[Random.Range(0, managerChar.instance.character.Length)], posMove[i].transform.position, Quaternion.identity);
            charLive[i] = obChar[i].GetComponent<Char>();
            obChar[i].transform.SetParent(gameObject.transform);
        }
    }
    /// <summary>
    /// Plays shoperjump 1 for a sale, then returns to 2 after one second. kduvpban does the same
    /// with 3 for a refused sale.
    /// </summary>
    IEnumerator ban()
    {
        shopper.GetComponent<Animator>().SetInteger("shoperjump", 1);
        yield return new WaitForSeconds(1f);
        shopper.GetComponent<Animator>().SetInteger("shoperjump", 2);
    }    
    IEnumerator kduvpban()
    {
        shopper.GetComponent<Animator>().SetInteger("shoperjump", 3);
        yield return new WaitForSeconds(1f);
        shopper.GetComponent<Animator>().SetInteger("shoperjump", 2);
    }    
    public void BuyItem()
    {
        // When btnslzombie.check is true, its click sets charauto back to full scale and clears
        // check before the sale goes ahead.
        if(btnslzombie.instance.check)
        {
            btnslzombie.instance.click();
        }    
        if(PlayerPrefs.GetInt("slproduct")>0)
        {
            // The old slot 0 customer keeps walking on its own after Buy, even after its array
            // entry is overwritten below.
            charLive[0].Buy();
            // Moves each customer one slot forward. With three slots, slot 1 goes to 0 and slot 2
            // goes to 1, and slot 2 is then refilled below.
            for (int i = 0; i < posMove.Length - 1; i++)
            {
                obChar[i] = obChar[i + 1];
                charLive[i] = charLive[i + 1];
                charLive[i].UpdatePossition(i);
            }

            obChar[posMove.Length - 1] = Instantiate(managerChar.instance.character[Random.Range(0, managerChar.instance.character.Length)], posMove[posMove.Length - 1].transform.position, Quaternion.identity);

            obChar[posMove.Length - 1].transform.SetParent(transform);

            charLive[posMove.Length - 1] = obChar[posMove.Length - 1].GetComponent<Char>();
            PlayerPrefs.SetInt("slproduct", PlayerPrefs.GetInt("slproduct") - 1);
            // The product sold is the last child of posproduct1, where managerChar parents the
            // spawned stock.
            GameObject product = posproduct1.transform.GetChild(posproduct1.transform.childCount - 1).gameObject;
            // The coin payout rises by 50 for each id: id 0 pays 100 and id 6 pays 400, and the
            // matching product counter drops by one. Any other id pays nothing, but the product is
            // still destroyed and slproduct is still reduced.
            if(product.GetComponent<product>().id==0)
            {
                PlayerPrefs.SetInt("product0", PlayerPrefs.GetInt("product0") - 1);
                managerResource.instance.tangcoin(100);
            }    
            if(product.GetComponent<product>().id == 1)
            {
                PlayerPrefs.SetInt("product1", PlayerPrefs.GetInt("product1") - 1);
                managerResource.instance.tangcoin(150);
            }    
            if (product.GetComponent<product>().id == 2)
            {
                PlayerPrefs.SetInt("product2", PlayerPrefs.GetInt("product2") - 1);
                managerResource.instance.tangcoin(200);
            }
            if (product.GetComponent<product>().id == 3)
            {
                PlayerPrefs.SetInt("product3", PlayerPrefs.GetInt("product3") - 1);
                managerResource.instance.tangcoin(250);
            }
            if (product.GetComponent<product>().id == 4)
            {
                PlayerPrefs.SetInt("product4", PlayerPrefs.GetInt("product4") - 1);
                managerResource.instance.tangcoin(300);
            }
            if (product.GetComponent<product>().id == 5)
            {
                PlayerPrefs.SetInt("product5", PlayerPrefs.GetInt("product5") - 1);
                managerResource.instance.tangcoin(350);
            }
            if (product.GetComponent<product>().id == 6)
            {
                PlayerPrefs.SetInt("product6", PlayerPrefs.GetInt("product6") - 1);
                managerResource.instance.tangcoin(400);
            }
            // The integer Random.Range excludes its upper bound, so it returns 0 or 1. Each sale
            // gives either one core or one metal at even odds.
            int loaithuong = Random.Range(0, 2);
            if(loaithuong==1)
            {
                managerResource.instance.tangcore(1);
            }    
            if (loaithuong == 0)
            {
                managerResource.instance.tangmetal(1);
            }    
            
            Destroy(product);
            StartCoroutine(ban());
        }
        else
        {
            // If no product is left, a notice is shown and the shopper plays shoperjump 3.
            txtthongbao.instance.hienthongbao("Không đủ sản phẩm!", "Not enough product!");
            StartCoroutine(kduvpban());
        }    
    }
}
