/*
 * Singleton keeping coin, metal and core balances in PlayerPrefs and mirroring each in a Text
 * label. Awake registers the instance for other scripts such as the shop, and seeds 300 coins, 2
 * core and 2 metal only when no coin key exists. Each add or subtract method writes the new total
 * and then refreshes its label.
 */
using UnityEngine;
using UnityEngine.UI;
public class managerResource : MonoBehaviour {
    [SerializeField] Text txtcoin;
    [SerializeField] Text txtmetal;
    [SerializeField] Text txtcore;
    /// <summary>
    /// Set by the most recent Awake; there is no duplicate check.
    /// </summary>
    public static managerResource instance = null;
    private void Awake()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("coin"))
        {
            // Seeding depends on the coin key alone, so core and metal are not seeded when coin
            // already exists.
            PlayerPrefs.SetInt("coin", 300);
            PlayerPrefs.SetInt("core", 2);
            PlayerPrefs.SetInt("metal", 2);
        }
    }
    // Use this for initialization
    void Start () {
        txtcoin.text = PlayerPrefs.GetInt("coin").ToString();
        txtmetal.text = PlayerPrefs.GetInt("metal").ToString();
        txtcore.text = PlayerPrefs.GetInt("core").ToString();
    }
    public void tangcoin(int coin)
    {
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coin);
        txtcoin.text = PlayerPrefs.GetInt("coin").ToString();
    }
    public void giamcoin(int coin)
    {
        // There is no lower bound: subtracting 50 from 30 stores -20, so callers check the balance
        // first, as btnBuyShop does.
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - coin);
        txtcoin.text = PlayerPrefs.GetInt("coin").ToString();
    }
    public void tangmetal(int metal)
    {
        PlayerPrefs.SetInt("metal", PlayerPrefs.GetInt("metal") + metal);
        txtmetal.text = PlayerPrefs.GetInt("metal").ToString();
    }
    public void giammetal(int metal)
    {
        PlayerPrefs.SetInt("metal", PlayerPrefs.GetInt("metal") - metal);
        txtmetal.text = PlayerPrefs.GetInt("metal").ToString();
    }
    public void tangcore(int core)
    {
        PlayerPrefs.SetInt("core", PlayerPrefs.GetInt("core") + core);
        txtcore.text = PlayerPrefs.GetInt("core").ToString();
    }
    public void giamcore(int core)
    {
        PlayerPrefs.SetInt("core", PlayerPrefs.GetInt("core") - core);
        txtcore.text = PlayerPrefs.GetInt("core").ToString();
    }
}
