/*
 * Lets a bought skill be chosen and mirrors that choice in PlayerPrefs. The key chonloaiskill
 * holds the selected id, and damuaskill plus the id holds 1 once the skill is bought. Every item
 * reads both keys each frame, so all items refresh together after any press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class equipItemSkill : MonoBehaviour,IPointerDownHandler
{
    [SerializeField]
    private int id;
    public void OnPointerDown(PointerEventData eventData)
    {
        // A skill whose flag is not 1 ignores presses, and a missing key reads as 0.
        if (PlayerPrefs.GetInt("damuaskill"+ id.ToString()) == 1)
        {
            PlayerPrefs.SetInt("chonloaiskill", id);
        }
       
    }
    
    // Start is called before the first frame update
    void Start()
    {
        if (!PlayerPrefs.HasKey("chonloaiskill"))
        {
            PlayerPrefs.SetInt("chonloaiskill", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("chonloaiskill") == id)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        // Child 1 stays visible until the skill's bought flag becomes 1.
        if(PlayerPrefs.GetInt("damuaskill"+id.ToString()) == 1)
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
}
