/*
 * Steps through a six-stage tutorial kept in the PlayerPrefs key huongdan. Each click raises the
 * stage and swaps the visible panel along hdchaomung, hdequip, hdshop, hdupgrade, hdworkshop and
 * hdmaybay, and reaching 6 hides this object. Start creates the key at 0 and hides the object at
 * once when the stage is already 6 or more.
 */
using UnityEngine;

public class btnhuongdan : MonoBehaviour
{
    [SerializeField] GameObject hdchaomung, hdequip, hdshop, hdupgrade, hdworkshop, hdmaybay;
    // Start is called before the first frame update
    void Start()
    {
        if(!PlayerPrefs.HasKey("huongdan"))
        {
            PlayerPrefs.SetInt("huongdan", 0);
        }
        if(PlayerPrefs.GetInt("huongdan")>=6)
        {
            gameObject.SetActive(false);
        }    
    }
    public void click()
    {
        // The stage is raised before the checks, so the new value selects the swap. For example,
        // stage 2 becomes 3, which hides hdshop and shows hdupgrade.
        PlayerPrefs.SetInt("huongdan", PlayerPrefs.GetInt("huongdan") + 1);
        if(PlayerPrefs.GetInt("huongdan")==1)
        {
            hdchaomung.SetActive(false);
            hdequip.SetActive(true);
        }
        if (PlayerPrefs.GetInt("huongdan") == 2)
        {
            hdequip.SetActive(false);
            hdshop.SetActive(true);
        }
        if (PlayerPrefs.GetInt("huongdan") == 3)
        {
            hdshop.SetActive(false);
            hdupgrade.SetActive(true);
        }
        if (PlayerPrefs.GetInt("huongdan") == 4)
        {
            hdupgrade.SetActive(false);
            hdworkshop.SetActive(true);
        }
        if (PlayerPrefs.GetInt("huongdan") == 5)
        {
            hdworkshop.SetActive(false);
            hdmaybay.SetActive(true);
        }
        if (PlayerPrefs.GetInt("huongdan") == 6)
        {
            gameObject.SetActive(false);
        }
    }
}
