/*
 * Spawns zombies from two gates until the player first lands. Start zeroes the counters
 * zombiemoigame1 to zombiemoigame20 and starts sinhraquai. While collisionPlayer.checkgate is
 * false, sinhraquai plays a sound, places a random prefab at each summon gate, adds 2 to the
 * stored zombie count, and repeats after one second. Once checkgate is true it hides both summon
 * gates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class controlGate : MonoBehaviour
{
    public GameObject gateout1;
    public GameObject gateout2;
    public GameObject gatesummon;
    public GameObject gatesummon2;
    public GameObject[] zombie;

    // Start is called before the first frame update
    public void Start()
    {
        for (int i = 1; i < 21; i++)
        {
            PlayerPrefs.SetInt("zombiemoigame" + i, 0);
        }
        StartCoroutine(sinhraquai());
    }
    IEnumerator sinhraquai()
    {
        if (collisionPlayer.instance.checkgate == false)
        {
            sound.instance.zombiehien();
            Instantiate(zombie[Random.Range(0, zombie.Length)], gatesummon.transform.position, Quaternion.identity);
            Instantiate(zombie[Random.Range(0, zombie.Length)], gatesummon2.transform.position, Quaternion.identity);
            PlayerPrefs.SetInt("zombie", PlayerPrefs.GetInt("zombie") + 2);
            yield return new WaitForSeconds(1f);
            // Each pass starts a new coroutine rather than looping, and the current one then ends.
            StartCoroutine(sinhraquai());
        }
        else
        {
            gatesummon.SetActive(false);
            gatesummon2.SetActive(false);
        }

    }
}
