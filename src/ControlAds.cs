/*
 * Offers a rewarded ad. Clicking the object opens a dialog over the imgden overlay. Choosing yes
 * plays the rewarded video if one is loaded; otherwise it hides both and shows a notice in two
 * languages. hien adds 200 coins and closes the reward dialog and overlay, and btnReWard only
 * opens that reward dialog.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControlAds : MonoBehaviour
{
    public static ControlAds instance;
    public GameObject dialogAds;
    public GameObject imgden;
    public GameObject dialognhanqua;
    public void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    public void OnMouseUp()
    {
        // Pointer id 0 is checked, so a click that lands on UI in front of this object does not
        // open the dialog.
        if (!EventSystem.current.IsPointerOverGameObject(0))
        {
            imgden.SetActive(true);
            dialogAds.SetActive(true);
        }
    }
    public void btnYes()
    {
        if (MobileRewardAd.instance.rewardBasedVideoAd.IsLoaded())
        {
            dialogAds.SetActive(false);
            MobileRewardAd.instance.rewardBasedVideoAd.Show();
        }
        else
        {
            dialogAds.SetActive(false);
            imgden.SetActive(false);
            txtthongbao.instance.hienthongbao("Kiểm tra kết nối internet!", "Check internet connection!");
        }
            
    }
    public void btnno()
    {
        imgden.SetActive(false);
        dialogAds.SetActive(false);
    }
    public void hien()
    {
        managerResource.instance.tangcoin(200);
        dialognhanqua.SetActive(false);
        imgden.SetActive(false);
    }
    public void btnReWard()
    {
        dialognhanqua.SetActive(true);
    }
}
