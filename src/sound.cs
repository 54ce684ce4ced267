/*
 * Sound-effect player kept across scenes as a single instance, reached by other scripts through
 * sound.instance. Each effect method plays its clip with PlayOneShot at a fixed volume scale, so
 * effects can overlap. battat flips mute and swaps the sprite on child 0 of the object named
 * "btnsound", found again on each call.
 */
using UnityEngine;
using UnityEngine.UI;
public class sound : MonoBehaviour {
    [SerializeField] Sprite on, off, bat, tat;
    public GameObject btnsound;
    bool check;
    AudioSource source;
    public AudioClip select;
    public AudioClip expolosion;
    public AudioClip gameover;
    public AudioClip hutzombie;
    public AudioClip monterrun;
    public AudioClip monsterdie;
    public AudioClip monsterbait;
    public AudioClip hienmonster;
    public AudioClip punch;
    public static sound instance = null;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        // A later copy destroys its own object, leaving the first instance in place.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void battat()
    {
        btnsound = GameObject.Find("btnsound");
        // check starts false, so the first call shows the off sprite; after that it alternates
        // along with mute.
        if (check)
        {
            source.mute = !source.mute;
            btnsound.transform.GetChild(0).GetComponent<Image>().sprite = on;
            check = false;
            // The click comes after the mute flip, so the source's mute state at that point
            // decides whether it is heard.
            clickbtn();
        }
        else
        {
            source.mute = !source.mute;
            btnsound.transform.GetChild(0).GetComponent<Image>().sprite = off;
            check = true;
            clickbtn();
        }
    }
    //click
    public void clickbtn()
    {
        // Volume scale 0.5 is relative to the AudioSource volume.
        source.PlayOneShot(select, 0.5f);
    }
    //no
    public void vunozombie()
    {
        // Explosion plays at full scale, louder than most other effects.
        source.PlayOneShot(expolosion, 1.0f);
    }
    //game over
    public void fail()
    {
        source.PlayOneShot(gameover, 0.5f);
    }
    public void batzombie()
    {
        source.PlayOneShot(hutzombie, 0.5f);
    }
    public void zombiechay()
    {
        source.PlayOneShot(monterrun, 0.5f);
    }
    //die
    public void zombiechet()
    {
        source.PlayOneShot(monsterdie, 0.5f);
    }
    public void duzombie()
    {
        source.PlayOneShot(monsterbait, 0.8f);
    }
    public void zombiehien()
    {
        source.PlayOneShot(hienmonster, 0.3f);
    }
    // dam
    public void dam()
    {
        // Punch plays at full scale 1.0.
        source.PlayOneShot(punch, 1.0f);
    }
}
