/*
 * Opens and closes the production dialog by scaling it to one or zero and toggling the mission
 * dialog. check lets only the first sanxuat call fill the customer queue through
 * CharAutoMove.InitChar. Closing stores hdsx, so hd is hidden on later openings.
 */
using UnityEngine;

public class btnProduce : MonoBehaviour
{
    [SerializeField] private GameObject dialogsanxuat, dialogmisson, hd;
    bool check;
    public void sanxuat()
    {
        dialogsanxuat.transform.localScale = Vector3.one;
        dialogmisson.SetActive(false);
        if (!check)
        {
            CharAutoMove.instance.InitChar();
            check = true;
        }
        if (PlayerPrefs.HasKey("hdsx"))
        {
            hd.SetActive(false);
        }
    }
    public void dongdialog()
    {
        dialogmisson.SetActive(true);
        dialogsanxuat.transform.localScale = Vector3.zero;
        PlayerPrefs.SetInt("hdsx", 1);
    }
}
