using UnityEngine;
using UnityEngine.UI;

public class goldInScenes : MonoBehaviour {

    // Update is called once per frame
    void Update()
    {
        // Re-reads the saved coin count every frame, so spending elsewhere shows at once.
        transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
    }
}
