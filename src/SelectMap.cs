/*
 * Map-select tile that unlocks from saved mission progress and loads a scene when tapped without
 * dragging. Tile 0 is always playable; a tile with id n from 1 to 6 becomes playable once
 * PlayerPrefs holds the key "mission" + n, and its child 1 is then hidden. OnEnable applies the
 * unlock as soon as the tile appears, and Update re-checks every frame so a key written while the
 * screen is open is picked up. A press stores a world-space point and the release compares against
 * it, so a drag does not start a level.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SelectMap : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public int lv;
    public int id;
    /// <summary>
    /// World-space pointer position at press, compared with the release position in OnPointerUp.
    /// </summary>
    Vector3 posDown;
    Vector3 posUp;
    /// <summary>
    /// Set true by OnEnable or Update once the tile is playable; OnPointerUp loads a level only
    /// while it is true.
    /// </summary>
    public bool check;
    public void OnPointerDown(PointerEventData eventData)
    {
        posDown = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    private void Update()
    {
        // Ids outside 0 to 6 match no branch and never unlock.
        if (id == 0)
        {
            check = true;
        }
        if (id == 1 && PlayerPrefs.HasKey("mission1"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 2 && PlayerPrefs.HasKey("mission2"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 3 && PlayerPrefs.HasKey("mission3"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 4 && PlayerPrefs.HasKey("mission4"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 5 && PlayerPrefs.HasKey("mission5"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 6 && PlayerPrefs.HasKey("mission6"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    private void OnEnable()
    {
        if (id == 0)
        {
            check = true;
        }
        if (id == 1 && PlayerPrefs.HasKey("mission1"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 2 && PlayerPrefs.HasKey("mission2"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 3 && PlayerPrefs.HasKey("mission3"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 4 && PlayerPrefs.HasKey("mission4"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 5 && PlayerPrefs.HasKey("mission5"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
        if (id == 6 && PlayerPrefs.HasKey("mission6"))
        {
            check = true;
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// lv is passed on as a build index.
    /// </summary>
    public void load(int level)
    {
        Application.LoadLevel(level);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (check)
        {
            posUp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A tap is a release within 0.1 world units of the press: press at (2,0) and release
            // at (2.05,0) gives 0.05 and loads, while a drag to (2.5,0) gives 0.5 and is ignored.
            if (Vector3.Distance(posDown, posUp) < 0.1f)
            {
                // Child 0 is shown before the scene load starts.
                transform.GetChild(0).gameObject.SetActive(true);
                load(lv);
            }
        }
    }
}
