using UnityEngine;

public class hdvaogame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Stays hidden for good once click has stored the "hdvaogame" key.
        if (PlayerPrefs.HasKey("hdvaogame"))
        {
            gameObject.SetActive(false);
        }
    }
    public void click()
    {
        PlayerPrefs.SetInt("hdvaogame", 1);
        gameObject.SetActive(false);
    }
}
