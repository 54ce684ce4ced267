/*
 * Handles the quit prompt. Escape scales the dialog to full size, btnno scales it to zero and
 * hides nenden, and btnyes tries a full-screen ad, ignoring any exception, then quits after 1.5
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class exitgame : MonoBehaviour
{
    public GameObject dialog;
    public GameObject nenden;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            dialog.transform.localScale = Vector3.one;
        }
    }
    public void btnyes()
    {
        StartCoroutine(thoatgame());
    }
    public void btnno()
    {
        dialog.transform.localScale = Vector3.zero;
        nenden.SetActive(false);
    }
    IEnumerator thoatgame()
    {
        try
        {
            MyAdvertisement.ShowFullNormal();
        }
        catch { }
        yield return new WaitForSeconds(1.5f);
        Application.Quit();
    }
}
