using System.Collections;
using UnityEngine;

public class bombBait : MonoBehaviour
{
    public void Start()
    {
        StartCoroutine(time());
    }
    /// <summary>
    /// While "duquai" is 1, zombies near the bait walk to it.
    /// </summary>
    IEnumerator time()
    {
        PlayerPrefs.SetInt("duquai", 1);
        sound.instance.duzombie();
        yield return new WaitForSeconds(10f);
        PlayerPrefs.SetInt("duquai", 0);
        Destroy(gameObject);
    }
}
