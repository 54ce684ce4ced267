/*
 * load() always loads build scene 1; the level argument is not used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class btnplay : MonoBehaviour {
    public void load(int level)
    {
        Application.LoadLevel(1);
    }
}
