/*
 * Sets a SpriteRenderer to the Vietnamese or English sprite once at Start, chosen by the system
 * language.
 */
using UnityEngine;

public class translateSprite : MonoBehaviour
{
	public Sprite eng;

	public Sprite vni;

	private void Start()
	{
		if (Application.systemLanguage == SystemLanguage.Vietnamese)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = vni;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = eng;
		}
	}
}
