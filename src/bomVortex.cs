using System.Collections;
using UnityEngine;

public class bomVortex : MonoBehaviour
{
    public static bomVortex instance;
    public bool check;
    private void Awake()
    {
        instance = this;
    }
    public void Start()
    {
        StartCoroutine(time());
    }
    /// <summary>
    /// While check and the "vortex" key are set, zombies within 3 units are pulled to this bomb.
    /// </summary>
    IEnumerator time()
    {
        yield return new WaitForSeconds(1.5f);
        PlayerPrefs.SetInt("vortex", 1);
        check = true;
        yield return new WaitForSeconds(10f);
        PlayerPrefs.DeleteKey("vortex");
        check = false;
        Destroy(gameObject);
    }
}
