using UnityEngine;

public class btnnangcap : MonoBehaviour
{
    [SerializeField]
    private int id;         // raises "nangcap" + id, from 0 to 5
    [SerializeField]
    private int coin, metal, core;
    public void nangcap()
    {
        if (PlayerPrefs.GetInt("nangcap" + id) >= 5)
        {
            txtthongbao.instance.hienthongbao("Đã nâng cấp tối đa!", "Max level!");
        }
        else if (PlayerPrefs.GetInt("coin") >= coin && PlayerPrefs.GetInt("metal") >= metal && PlayerPrefs.GetInt("core") >= core)
        {
            managerResource.instance.giamcoin(coin);
            managerResource.instance.giammetal(metal);
            managerResource.instance.giamcore(core);
            PlayerPrefs.SetInt("nangcap" + id, PlayerPrefs.GetInt("nangcap" + id) + 1);
        }
        else
        {
            txtthongbao.instance.hienthongbao("Không đủ nguyên liệu!", "Not enough material!");
        }
    }
}
