/*
 * Shows short notices on child 0's Text in Vietnamese or English, reached through a static
 * instance set in Start. Start also tries to show a full-screen ad and handles one-shot pref
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class txtthongbao : MonoBehaviour
{
	public static txtthongbao instance;

	[SerializeField]
	private GameObject selectmap;

	private void Start()
	{
		// Any exception from the ad call is swallowed, so the rest of Start still runs.
		try
		{
			MyAdvertisement.ShowFullNormal();
		}
		catch
		{
		}
		// Flag value 1 restores time scale and background size, then is set to 2 so this happens
		// once.
		if (PlayerPrefs.GetInt("moxuongsx") == 1)
		{
			Time.timeScale = 1f;
			GameObject.Find("backGround").transform.localScale = Vector3.one;
			PlayerPrefs.SetInt("moxuongsx", 2);
		}
		instance = this;
		if (PlayerPrefs.GetInt("vemap") == 1)
		{
			selectmap.SetActive(true);
			PlayerPrefs.SetInt("vemap", 2);
		}
	}

	private void OnEnable()
	{
	}

	public void hienthongbao(string vni, string eng)
	{
		// Turning child 0 off and back on makes it enable again even when it is already shown, so
		// its OnEnable handlers restart.
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		if (Application.systemLanguage == SystemLanguage.Vietnamese)
		{
			gameObject.transform.GetChild(0).GetComponent<Text>().text = vni;
		}
		else
		{
			gameObject.transform.GetChild(0).GetComponent<Text>().text = eng;
		}
	}
}
