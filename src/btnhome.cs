/*
 * Handles scene and pause buttons: pause1 shows this object's first two children and sets
 * timeScale to 0. resume sets it back to 1 and hides the parent and the first child of the
 * parent's parent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class btnhome : MonoBehaviour
{

    public void load(int level)
    {
        // vemap is stored before the scene changes, so the next scene can read it.
        PlayerPrefs.SetInt("vemap", 1);
        Application.LoadLevel(level);
        // Sets timeScale back to 1 so a level loaded from the paused state is not left frozen.
        Time.timeScale = 1;
    }
    public void resume()
    {
        Time.timeScale = 1;
        transform.parent.gameObject.SetActive(false);
        transform.parent.parent.transform.GetChild(0).gameObject.SetActive(false);
    }
    public void pause1()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);
        Time.timeScale = 0;
    }
    public void vexuong()
    {
        // Stores moxuongsx and then loads scene 0.
        PlayerPrefs.SetInt("moxuongsx", 1);
        Application.LoadLevel(0);
    }
}
