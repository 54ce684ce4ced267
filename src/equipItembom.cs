/*
 * Selects a bomb type and shows its count and status from PlayerPrefs. chonloaibom holds the
 * chosen id, and bom plus the id holds the count, e.g. bom2 for id 2. Pressing selects a type even
 * when its count is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class equipItembom : MonoBehaviour,IPointerDownHandler
{
    [SerializeField]
    private int id;
    
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("chonloaibom"))
        {
            PlayerPrefs.SetInt("chonloaibom", 0);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        PlayerPrefs.SetInt("chonloaibom", id);
    }
    // Update is called once per frame
    void Update()
    {
        gameObject.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("bom" + id).ToString();
        // When this item is selected, child 1 turns on for a positive count and child 2 for zero
        // or less. Neither is turned off in this branch; both clear only once another id is
        // chosen.
        if(PlayerPrefs.GetInt("chonloaibom") == id)
        { 
            if(PlayerPrefs.GetInt("bom"+ id.ToString()) > 0)
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(2).gameObject.SetActive(true);
            }
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
        }
    }
}
