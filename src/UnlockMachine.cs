/*
 * Hides a locked machine once its gold price is paid from the "coin" pref, and a marker string
 * saved under the object's name keeps it hidden on later loads.
 */
using UnityEngine;

public class UnlockMachine : MonoBehaviour
{
	[SerializeField]
	private int vang;

	private void Start()
	{
		if (PlayerPrefs.GetString(gameObject.name) == "damokhoa")
		{
			gameObject.transform.localScale = Vector3.zero;
		}
	}

	public void mokhoa()
	{
		if (PlayerPrefs.GetInt("coin") >= vang)
		{
			managerResource.instance.giamcoin(vang);
			gameObject.transform.localScale = Vector3.zero;
			PlayerPrefs.SetString(gameObject.name, "damokhoa");
		}
		else
		{
			txtthongbao.instance.hienthongbao("Không đủ vàng!", "Not enough gold!");
		}
	}
}
