/*
 * Shop purchase button whose buy() reads the current selection from PlayerPrefs and spends coins
 * through managerResource. "chonloai" picks the branch: 0 unlocks the skill named by "idskill" at
 * price "coinskill", and any other value adds one bomb of type "loaibom" at price "giabom",
 * limited by the capacity "succhuabom". Awake seeds a capacity of 5 and a bomb count of 0 when
 * missing, and Update rewrites the capacity each frame from the upgrade level "nangcap4". Results
 * are shown through txtthongbao with Vietnamese and English text.
 */
using UnityEngine;
using UnityEngine.UI;
public class btnBuyShop : MonoBehaviour {
    /// <summary>
    /// Label showing how many bombs of the selected type are owned, in Vietnamese or English.
    /// </summary>
    [SerializeField] Text txtsl;
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("succhuabom"))
        {
            PlayerPrefs.SetInt("succhuabom", 5);
        }
        if (!PlayerPrefs.HasKey("slbom"))
        {
            PlayerPrefs.SetInt("slbom", 0);
        }
    }
    private void Update()
    {
        // Upgrade levels map 1→7, 2→9, 3→12, 4→15, 5→18; level 0 or any other value leaves the
        // stored capacity unchanged.
        if (PlayerPrefs.GetInt("nangcap4") == 1)
        {
            PlayerPrefs.SetInt("succhuabom", 7);
        }
        if (PlayerPrefs.GetInt("nangcap4") == 2)
        {
            PlayerPrefs.SetInt("succhuabom", 9);
        }
        if (PlayerPrefs.GetInt("nangcap4") == 3)
        {
            PlayerPrefs.SetInt("succhuabom", 12);
        }
        if (PlayerPrefs.GetInt("nangcap4") == 4)
        {
            PlayerPrefs.SetInt("succhuabom", 15);
        }
        if (PlayerPrefs.GetInt("nangcap4") == 5)
        {
            PlayerPrefs.SetInt("succhuabom", 18);
        }
    }
    public void buy()
    {
        if (PlayerPrefs.GetInt("chonloai") == 0)
        {
            // A price equal to the balance is allowed: 100 coins buys a 100-coin skill and leaves
            // 0.
            if (PlayerPrefs.GetInt("coinskill") <= PlayerPrefs.GetInt("coin"))
            {
                if (PlayerPrefs.GetInt("damuaskill" + PlayerPrefs.GetInt("idskill")) == 0)
                {
                    managerResource.instance.giamcoin(PlayerPrefs.GetInt("coinskill"));
                    PlayerPrefs.SetInt("damuaskill" + PlayerPrefs.GetInt("idskill"), 1);
                }
            }
            if(PlayerPrefs.GetInt("coinskill") > PlayerPrefs.GetInt("coin"))
            {
                if (PlayerPrefs.GetInt("damuaskill" + PlayerPrefs.GetInt("idskill")) == 0)
                {
                    txtthongbao.instance.hienthongbao("Không đủ tiền!", "Not enough gold!");
                }
           
            }
            // The three checks run in sequence on values read again after the purchase, so a
            // successful buy also shows "Unlocked" because the flag is now 1.
            if(PlayerPrefs.GetInt("damuaskill" + PlayerPrefs.GetInt("idskill")) == 1)
            {
                txtthongbao.instance.hienthongbao("Đã mở khóa!", "Unlocked");
            }
        }
        else
        {
            if(PlayerPrefs.GetInt("giabom") <= PlayerPrefs.GetInt("coin") )
            {
                // "slbom" counts bombs of all types together against the capacity, while "bom" +
                // type counts one type; both rise by one per purchase.
                if(PlayerPrefs.GetInt("slbom") < PlayerPrefs.GetInt("succhuabom"))
                {
                    managerResource.instance.giamcoin(PlayerPrefs.GetInt("giabom"));
                    PlayerPrefs.SetInt("bom" + PlayerPrefs.GetInt("loaibom"), PlayerPrefs.GetInt("bom" + PlayerPrefs.GetInt("loaibom")) + 1);
                    txtthongbao.instance.hienthongbao("Đã mua!", "Bought!");
                    if (Application.systemLanguage == SystemLanguage.Vietnamese)
                    {
                        txtsl.text = "Đã mua " + PlayerPrefs.GetInt("bom"+ PlayerPrefs.GetInt("loaibom"));
                    }
                    else
                    {
                        txtsl.text = "Owned " + PlayerPrefs.GetInt("bom" + PlayerPrefs.GetInt("loaibom")) ;
                    }
                    PlayerPrefs.SetInt("slbom", PlayerPrefs.GetInt("slbom") + 1);
                }
                else
                {
                    txtthongbao.instance.hienthongbao("Kho chứa bom đã đầy", "Storage of bomb is full");
                }

            }    else
            {
                txtthongbao.instance.hienthongbao("Không đủ tiền!", "Not enough gold!");
            }
          
        }
    }
}
