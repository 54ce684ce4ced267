/*
 * click enables this button's animator with open set to false and shows the nenden background and
 * the dialog. exit hides them, and for id 3 it also hides panel and clears its mission flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class btnequipshopupgrade : MonoBehaviour
{
    public GameObject dialog,nenden,doituong,panel;
    public int id;
    public void click()
    {
        gameObject.GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<Animator>().SetBool("open", false);
        sound.instance.clickbtn();
        nenden.SetActive(true);
        dialog.SetActive(true);
    }
    public void exit()
    {
        if (id == 3)
        {
            panel.SetActive(false);
            panel.GetComponent<Animator>().SetBool("mission", false);
        }
        StartCoroutine(tat());
        sound.instance.clickbtn();
        nenden.SetActive(false);
        dialog.SetActive(false);
    }
    /// <summary>
    /// Sets open on doituong, waits one second so the animation can play, then disables that
    /// animator, which leaves its last pose in place.
    /// </summary>
    IEnumerator tat()
    {
        doituong.GetComponent<Animator>().SetBool("open", true);
        yield return new WaitForSeconds(1f);
        doituong.GetComponent<Animator>().enabled = false;
    }
}
