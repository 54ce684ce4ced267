/*
 * Background-music player kept across scenes as a single instance; later copies destroy themselves
 * in Awake. battat flips mute, plays the click through sound, and swaps the sprite on child 0 of
 * the object named "btnmusic", looked up again on each call because that button lives in the
 * loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class music : MonoBehaviour {

    [SerializeField] Sprite on, off, bat, tat;
    AudioSource source;
    /// <summary>
    /// Starts false, so the first toggle shows the off sprite and later calls alternate along with
    /// mute.
    /// </summary>
    bool check;
    public GameObject btnmusic;
    public static music instance = null;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        btnmusic = GameObject.Find("btnmusic");
    }

    public void battat()
    {
        btnmusic = GameObject.Find("btnmusic");
        if (check)
        {
            sound.instance.clickbtn();
            source.mute = !source.mute;
            btnmusic.transform.GetChild(0).GetComponent<Image>().sprite = on;
            check = false;
        }
        else
        {
            sound.instance.clickbtn();
            source.mute = !source.mute;
            btnmusic.transform.GetChild(0).GetComponent<Image>().sprite = off;
            check = true;
        }
    }
}
