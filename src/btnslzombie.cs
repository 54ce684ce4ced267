/*
 * A toggle button for the list of collected zombies. Awake publishes the instance and creates the
 * keys slzombie1 to slzombie20 at 0. A click with check false hides charauto, sets check and
 * rebuilds the list. A click with check true shows charauto again and clears check.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnslzombie : MonoBehaviour
{
    public bool check;
    public Sprite[] imgzombie;
    [SerializeField] GameObject item, content,charauto;
    public static btnslzombie instance;
    private void Awake()
    {
        instance = this;
        for (int i = 1; i <= 20; i++)
        {
            if (!PlayerPrefs.HasKey("slzombie" + i))
            {
                PlayerPrefs.SetInt("slzombie" + i, 0);
            }
        }
    }
    public void click()
    {
        if(check)
        {
            charauto.transform.localScale = Vector3.one;
            gameObject.GetComponent<Animator>().SetBool("open", true);
            check = false;
        }    
        else
        {
            charauto.transform.localScale = Vector3.zero;
            gameObject.GetComponent<Animator>().SetBool("open", false);
            check = true;
            // Removes earlier rows but keeps the template item. Destroy takes effect at the end of
            // the frame, so childCount stays the same while the loop runs.
            for (int i = 0; i < content.transform.childCount; i++)
            {
                if (content.transform.GetChild(i).gameObject != item)
                {
                    Destroy(content.transform.GetChild(i).gameObject);
                }
            }
            for (int i = 1; i < 21; i++)
            {
                if (PlayerPrefs.GetInt("slzombie" + i) > 0)
                {
                    GameObject _item = Instantiate(item, content.transform);
                    _item.name = "zombie" + i;
                    _item.SetActive(true);
                    // Child 1 holds the image and child 0 holds the count. For example, slzombie3
                    // = 4 gives a row named zombie3 with sprite imgzombie[2] and the text "4".
                    _item.transform.GetChild(1).GetComponent<Image>().sprite = imgzombie[i - 1];
                    _item.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("slzombie" + i).ToString();
                }
            }
            // The template is hidden, and each clone was made active one by one above.
            item.SetActive(false);
        }    
    }
}
