/*
 * Switches the SpriteRenderer between capture1 and capture2 every 0.5 s. nhapnhay starts a new
 * copy of itself after each full one-second cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class captureNhapNhay : MonoBehaviour
{
    [SerializeField] private Sprite capture1, capture2;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(nhapnhay());
    }
    IEnumerator nhapnhay()
    {
        GetComponent<SpriteRenderer>().sprite = capture1;
        yield return new WaitForSeconds(0.5f);
        GetComponent<SpriteRenderer>().sprite = capture2;
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(nhapnhay());
    }
}
