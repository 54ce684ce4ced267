/*
 * Runs a repeating collect mission whose state lives entirely in PlayerPrefs. rdIdzombie and
 * rdMaxzombie hold a zombie type and its target, rdIdproduct and rdMaxproduct a product and its
 * target, and level, thuongcoin, thuongcore and thuongmetal track progress and rewards. Start
 * rolls the first mission, and Update redraws progress and the hieuung effect every frame.
 * btnmission spends the counts and opens the completion dialog, then btnok pays the rewards, rolls
 * the next mission and raises the rewards. Completion is tested everywhere as slzombie<id> >=
 * rdMaxzombie and product<id> >= rdMaxproduct.
 */
using UnityEngine;
using UnityEngine.UI;

public class misson : MonoBehaviour
{
    /// <summary>
    /// Product icons indexed by rdIdproduct; randomproduct can pick up to index 5.
    /// </summary>
    [SerializeField] private Sprite[] product;
    [SerializeField] private int id;

    [SerializeField] Image imgZombie;
    [SerializeField] Image imgProduct;
    [SerializeField] Text txtZombie;
    [SerializeField] Text txtProduct;
    [SerializeField] private Text txtcoin;
    [SerializeField] private Text txtcore;
    [SerializeField] private Text txtmetal;
    [SerializeField] private Text txtlevel;
    [SerializeField] private GameObject dialogMissonComplete;
    [SerializeField] private GameObject nenden;
    [SerializeField] GameObject panel;
    bool check;
    [SerializeField] GameObject hieuung;
    /// <summary>
    /// Zombie ids in pool order. Each mission tier draws from a longer prefix, and the id is used
    /// minus 1 as an index into btnslzombie.instance.imgzombie.
    /// </summary>
    int[] idzombie = { 1, 7, 2, 6, 12, 3, 10, 14, 13, 15, 18, 4, 19, 20, 16, 5, 11, 8, 9, 17 };
    /// <summary>
    /// thuongcoin serves as the "already set up" marker. On the first run both rolls happen, then
    /// level and rewards are seeded with 1, 200, 2 and 2.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey("thuongcoin") == false)
        {
            randomZombie();
            randomproduct();
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetInt("thuongcoin", 200);
            PlayerPrefs.SetInt("thuongcore", 2);
            PlayerPrefs.SetInt("thuongmetal", 2);
        }
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            txtlevel.text = "Nhiệm vụ: " + PlayerPrefs.GetInt("level").ToString();
        }
        else
        {
            txtlevel.text = "Misson: " + PlayerPrefs.GetInt("level").ToString();
        }

        // If the stored mission is already met, the panel animator's mission bool is set to true.
        // check is not changed here, so the next btnmomission press still sets that bool to true.
        if (PlayerPrefs.GetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie")) >= PlayerPrefs.GetInt("rdMaxzombie"))
        {
            if (PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) >= PlayerPrefs.GetInt("rdMaxproduct"))
            {
                panel.GetComponent<Animator>().SetBool("mission",true);

            }
        }
    }
    /// <summary>
    /// Repeats the check each time the object is enabled once a mission is rolled, and also shows a
    /// completion notice.
    /// </summary>
    private void OnEnable()
    {
        // OnEnable runs before Start on the first enable, so on the very first launch thuongcoin
        // is absent and this block is skipped.
        if (PlayerPrefs.HasKey("thuongcoin") && PlayerPrefs.GetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie")) >= PlayerPrefs.GetInt("rdMaxzombie"))
        {
            if (PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) >= PlayerPrefs.GetInt("rdMaxproduct"))
            {
                panel.GetComponent<Animator>().SetBool("mission", true);
                txtthongbao.instance.hienthongbao("Đã hoàn thành nhiệm vụ", "Mission Completed");
            }
        }
    }
    /// <summary>
    /// The missionN keys are tested in ascending order and each match overwrites the last, so the
    /// highest key present decides the pool. Random.Range(int, int) excludes its upper bound. With
    /// mission1 to mission3 present, the id comes from the first 11 entries and the target is 8 to
    /// 11. With no mission1 key, only ids 1 or 7 with a target of 5 to 7 are possible.
    /// </summary>
    public void randomZombie()
    {
        if (PlayerPrefs.HasKey("mission1") == false)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 2)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(5, 8));
        }
        if (PlayerPrefs.HasKey("mission1") == true)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 5)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(6, 10));
        }
        if (PlayerPrefs.HasKey("mission2") == true)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 8)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(7, 11));
        }
        if (PlayerPrefs.HasKey("mission3") == true)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 11)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(8, 12));
        }
        if (PlayerPrefs.HasKey("mission4") == true)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 14)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(9, 13));
        }
        if (PlayerPrefs.HasKey("mission5") == true)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 17)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(10, 14));
        }
        if (PlayerPrefs.HasKey("mission6") == true)
        {
            PlayerPrefs.SetInt("rdIdzombie", idzombie[Random.Range(0, 20)]);
            imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
            PlayerPrefs.SetInt("rdMaxzombie", Random.Range(11, 20));
        }
    }
    /// <summary>
    /// This uses the same overwrite order, with a target of always 1. The index comes from the
    /// first 1, 2, 2, 3, 4, 5 or 6 sprites as tiers rise, so mission4 as the highest key gives 0 to
    /// 3.
    /// </summary>
    public void randomproduct()
    {
        if (PlayerPrefs.HasKey("mission1") == false)
        {
            PlayerPrefs.SetInt("rdIdproduct", 0);
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        }
        if (PlayerPrefs.HasKey("mission1") == true)
        {
            PlayerPrefs.SetInt("rdIdproduct", Random.Range(0, 2));
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        }
        if (PlayerPrefs.HasKey("mission2") == true)
        {
            PlayerPrefs.SetInt("rdIdproduct", Random.Range(0, 2));
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        }
        if (PlayerPrefs.HasKey("mission3") == true)
        {
            PlayerPrefs.SetInt("rdIdproduct", Random.Range(0, 3));
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        }
        if (PlayerPrefs.HasKey("mission4") == true)
        {
            PlayerPrefs.SetInt("rdIdproduct", Random.Range(0, 4));
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        }
        if (PlayerPrefs.HasKey("mission5") == true)
        {
            PlayerPrefs.SetInt("rdIdproduct", Random.Range(0, 5));
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        }
        if (PlayerPrefs.HasKey("mission6") == true)
        {
            PlayerPrefs.SetInt("rdIdproduct", Random.Range(0, 6));
            imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
            PlayerPrefs.SetInt("rdMaxproduct", 1);
        } 
    }

    // Update is called once per frame
    void Update()
    {
        // Everything is re-read from PlayerPrefs every frame, so counts changed elsewhere show up
        // without any notification.
        Debug.Log(PlayerPrefs.GetInt("rdMaxproduct"));
        txtZombie.text = PlayerPrefs.GetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie")).ToString() + "/" + PlayerPrefs.GetInt("rdMaxzombie").ToString();
        txtProduct.text = PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")).ToString() + "/" + PlayerPrefs.GetInt("rdMaxproduct").ToString();
        imgProduct.sprite = product[PlayerPrefs.GetInt("rdIdproduct")];
        imgZombie.sprite = btnslzombie.instance.imgzombie[PlayerPrefs.GetInt("rdIdzombie") - 1];
        if (PlayerPrefs.GetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie")) >= PlayerPrefs.GetInt("rdMaxzombie"))
        {
            if (PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) >= PlayerPrefs.GetInt("rdMaxproduct"))
            {
                // The effect is shown only while both targets are met and is hidden in every other
                // case.
                hieuung.SetActive(true);
            }
            else
            {
                hieuung.SetActive(false);
            }
        }
        else
        {
            hieuung.SetActive(false);
        }
        
        
    }
    [SerializeField] private GameObject posproduct1;
    public void btnmission()
    {
        if (PlayerPrefs.GetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie")) >= PlayerPrefs.GetInt("rdMaxzombie"))
        {
            if (PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) >= PlayerPrefs.GetInt("rdMaxproduct"))
            {
                // The targets are subtracted instead of zeroing the counts, so surplus carries
                // over: 9 kills against a target of 7 leaves 2. slproduct is reduced by the same
                // product target.
                PlayerPrefs.SetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie"), PlayerPrefs.GetInt("slzombie" + PlayerPrefs.GetInt("rdIdzombie")) - PlayerPrefs.GetInt("rdMaxzombie"));
                PlayerPrefs.SetInt("product" + PlayerPrefs.GetInt("rdIdproduct"), PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) - PlayerPrefs.GetInt("rdMaxproduct"));
                PlayerPrefs.SetInt("slproduct", PlayerPrefs.GetInt("slproduct") - PlayerPrefs.GetInt("rdMaxproduct"));
                dialogMissonComplete.SetActive(true);
                nenden.SetActive(true);
                txtcoin.text = PlayerPrefs.GetInt("thuongcoin").ToString();
                txtcore.text = PlayerPrefs.GetInt("thuongcore").ToString();
                txtmetal.text = PlayerPrefs.GetInt("thuongmetal").ToString();
                // The key is written for the level just finished, before level is incremented. The
                // rolls test only that the key exists, so the stored 0 is never read, and
                // finishing level N unlocks tier N up to 6.
                PlayerPrefs.SetInt("mission"+ PlayerPrefs.GetInt("level").ToString(),0);
                PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
                // Destroys the last child of posproduct1 whichever product index was spent.
                Destroy(posproduct1.transform.GetChild(posproduct1.transform.childCount - 1).gameObject);
            }
            else
            {
                txtthongbao.instance.hienthongbao("Nhiệm vụ chưa hoàn thành!", "Mission is not completed!");
            }
        }
        else
        {
            txtthongbao.instance.hienthongbao("Nhiệm vụ chưa hoàn thành!", "Mission is not completed!");
        }
    }
    /// <summary>
    /// Rewards are paid before they are raised, so level 1 pays 200 coins, 2 core and 2 metal, and
    /// level 2 pays 300, 3 and 3. The rolls run after btnmission stored the mission key, so the new
    /// mission already uses the newly unlocked tier.
    /// </summary>
    public void btnok()
    {
        dialogMissonComplete.SetActive(false);
        nenden.SetActive(false);
        managerResource.instance.tangcoin(PlayerPrefs.GetInt("thuongcoin"));
        managerResource.instance.tangcore(PlayerPrefs.GetInt("thuongcore"));
        managerResource.instance.tangmetal(PlayerPrefs.GetInt("thuongmetal"));
        randomZombie();
        randomproduct();
        PlayerPrefs.SetInt("thuongcoin", PlayerPrefs.GetInt("thuongcoin") + 100);
        PlayerPrefs.SetInt("thuongcore", PlayerPrefs.GetInt("thuongcore") + 1);
        PlayerPrefs.SetInt("thuongmetal", PlayerPrefs.GetInt("thuongmetal") + 1);
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            txtlevel.text = "Nhiệm vụ: " + PlayerPrefs.GetInt("level").ToString();
        }
        else
        {
            txtlevel.text = " Mission: " + PlayerPrefs.GetInt("level").ToString();
        }
    }
    /// <summary>
    /// Activates the panel and flips its animator's mission bool on each press; check starts false,
    /// so the first press sets it to true.
    /// </summary>
    public void btnmomission()
    {
        if (check == true)
        {
            panel.SetActive(true);
            panel.GetComponent<Animator>().SetBool("mission", false);
            check = false;
        }
        else
        {
            panel.SetActive(true);
            panel.GetComponent<Animator>().SetBool("mission", true);
            check = true;
        }
    }
}
