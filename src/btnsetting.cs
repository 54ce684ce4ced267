/*
 * Opens and closes a settings dialog by scaling it to one or zero, switching a backdrop object and
 * playing the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class btnsetting : MonoBehaviour {
    [SerializeField] GameObject dialog;
    [SerializeField] GameObject nenden;
    public void bat()
    {
        sound.instance.clickbtn();
        dialog.transform.localScale = Vector3.one;
        nenden.SetActive(true);
	}
	public void tat()
    {
        sound.instance.clickbtn();
        dialog.transform.localScale = Vector3.zero;
        nenden.SetActive(false);
    }
}
