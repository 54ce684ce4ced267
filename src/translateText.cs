/*
 * Sets a UI Text to the Vietnamese or English string once at Start, chosen by the system language.
 */
using UnityEngine;
using UnityEngine.UI;

public class translateText : MonoBehaviour
{
	public string vni;

	public string eng;

	private void Start()
	{
		if (Application.systemLanguage == SystemLanguage.Vietnamese)
		{
			gameObject.GetComponent<Text>().text = vni;
		}
		else
		{
			gameObject.GetComponent<Text>().text = eng;
		}
	}
}
