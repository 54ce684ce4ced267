/*
 * Shows the exit dialog by scaling it to one and turns on the nenden background.
 */
using UnityEngine;

public class btnexit : MonoBehaviour
{
    [SerializeField] private GameObject dialogexit,nenden;
    public void thoat()
    {
        dialogexit.transform.localScale = Vector3.one;
        nenden.SetActive(true);
    }
}
