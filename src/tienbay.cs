/*
 * Waits two seconds, then flies toward the object named "gold" at 100 units per second; on arrival
 * it adds 100 to the "coin" pref and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class tienbay : MonoBehaviour
{
	public bool check;

	public Vector3 posGold;

	private void Start()
	{
		posGold = GameObject.Find("gold").transform.position;
		StartCoroutine(kiemtra());
	}

	private void Update()
	{
		if (check)
		{
			transform.position = Vector3.MoveTowards(transform.position, posGold, 100f * Time.deltaTime);
		}
		// MoveTowards lands exactly on the target, so this equality is reached.
		if (transform.position == posGold)
		{
			PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 100);
			Destroy(gameObject);
		}
	}

	private IEnumerator kiemtra()
	{
		yield return new WaitForSeconds(2f);
		check = true;
	}
}
