/*
 * Sets a UI Image to the Vietnamese or English sprite once at Start, chosen by the system
 * language.
 */
using UnityEngine;
using UnityEngine.UI;

public class translateImage : MonoBehaviour
{
	public Sprite vni;

	public Sprite eng;

	private void Start()
	{
		if (Application.systemLanguage == SystemLanguage.Vietnamese)
		{
			transform.GetComponent<Image>().sprite = vni;
		}
		else
		{
			transform.GetComponent<Image>().sprite = eng;
		}
	}
}
