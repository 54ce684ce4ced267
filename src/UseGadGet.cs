/*
 * Throws the selected bomb from vitritha's position with a sideways impulse of strength tamxa,
 * which comes from the nangcap5 upgrade level. thabom reads chonloaibom: 0 throws nothing, and n
 * spawns bom[n-1] and uses the stock counter "bom"+n.
 */
using UnityEngine;
using UnityEngine.UI;


public class UseGadGet : MonoBehaviour
{ 
    public GameObject vitritha;
    private Vector3 postha;
    public GameObject[] bom;
    float tamxa;
    // Start is called before the first frame update
    void Start()
    {
        if(!PlayerPrefs.HasKey("nangcap5"))
        {
            tamxa = 0.8f;
        }    

        // Upgrade levels 0 to 5 give 0.8, 1.5, 2, 2.5, 3 and 3.5. A missing key reads as 0 and
        // gives 0.8, and any other value leaves tamxa at 0.
        if (PlayerPrefs.GetInt("nangcap5") == 0)
        {
            tamxa = 0.8f;
        }
        if (PlayerPrefs.GetInt("nangcap5") == 1)
        {
            tamxa = 1.5f;
        }
        if (PlayerPrefs.GetInt("nangcap5") == 2)
        {
            tamxa = 2f;
        }
        if (PlayerPrefs.GetInt("nangcap5") == 3)
        {
            tamxa = 2.5f;
        }
        if (PlayerPrefs.GetInt("nangcap5") == 4)
        {
            tamxa = 3f;
        }
        if (PlayerPrefs.GetInt("nangcap5") == 5)
        {
            tamxa = 3.5f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // postha is copied every frame, so a throw starts from the last updated position.
        postha = vitritha.transform.position;
    }
    public void thabom()
    {
        if(PlayerPrefs.GetInt("chonloaibom")==0)
        {

        }    
        else if(PlayerPrefs.GetInt("bom"+ PlayerPrefs.GetInt("chonloaibom"))>0)
        {
            PlayerPrefs.SetInt("bom" + PlayerPrefs.GetInt("chonloaibom"), PlayerPrefs.GetInt("bom" + PlayerPrefs.GetInt("chonloaibom")) - 1);
            GameObject _bom = Instantiate(bom[PlayerPrefs.GetInt("chonloaibom")-1], postha, Quaternion.identity);
            // The shared slbom total drops along with the counter for the chosen type.
            PlayerPrefs.SetInt("slbom", PlayerPrefs.GetInt("slbom") - 1);
            // When checkquay is false the impulse points toward negative x, and otherwise toward
            // positive x.
            if (!ControllerPlayer.instance.checkquay)
            {
                _bom.GetComponent<Rigidbody2D>().AddForce(new Vector3(-tamxa, 0, 0), ForceMode2D.Impulse);
            }
            else
            {
                _bom.GetComponent<Rigidbody2D>().AddForce(new Vector3(tamxa, 0, 0), ForceMode2D.Impulse);
            }
        }  
    }
}
