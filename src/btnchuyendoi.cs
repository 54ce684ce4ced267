/*
 * Toggles between two views. It flips check and swaps which image and item list are active. check
 * starts false, so the first call to chuyendoi shows the helicopter pair.
 */
using UnityEngine;

public class btnchuyendoi : MonoBehaviour
{
    bool check; //false == player
    [SerializeField]
    GameObject imgPlayer,imgHelicopter,listItemPlayer,listItemHelicopter;
    /// <summary>
    /// Each branch sets all four objects, so exactly one pair is visible after any call.
    /// </summary>
    public void chuyendoi()
    {
        if (check)
        {
            check = false;
            imgPlayer.SetActive(true);
            imgHelicopter.SetActive(false);
            listItemPlayer.SetActive(true);
            listItemHelicopter.SetActive(false);
        }
        else
        {
            check = true;
            imgPlayer.SetActive(false);
            imgHelicopter.SetActive(true);
            listItemPlayer.SetActive(false);
            listItemHelicopter.SetActive(true);
        }
    }
}
