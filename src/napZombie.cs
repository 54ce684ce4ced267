/*
 * Runs a production machine fed by taps. Each tap while the "slzombie" stock for idZombie is
 * positive hides the next of slot children 1 to 6 and spends one unit, and the sixth tap starts a
 * 60-second countdown. The countdown coroutine ticks once a second and saves the remaining seconds
 * with a UTC stamp, so Start can subtract the time that passed while the game was closed. When
 * time runs out, in the coroutine or at Start, the machine resets its slots, spawns the product
 * prefab for its id group and raises the product counters in PlayerPrefs. The "may" key stores tap
 * progress, so a half-fed machine is restored at Start.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class napZombie : MonoBehaviour, IPointerDownHandler
{
	/// <summary>
	/// Next slot to hide; taps with i from 0 to 5 use stock, and the tap at i 5 also starts the
	/// countdown.
	/// </summary>
	private int i;

	[SerializeField]
	private GameObject locktime;

	[SerializeField]
	private GameObject open;

	[SerializeField]
	private GameObject lightoff;

	[SerializeField]
	private Text txttime;

	/// <summary>
	/// Seconds left in the countdown; the sixth tap sets it to 60 and each tick lowers it by one.
	/// </summary>
	public int time;

	/// <summary>
	/// Products spawn at a random x between this and posProduct2, at this object's y and one unit
	/// lower on z, and are parented here.
	/// </summary>
	[SerializeField]
	private GameObject posProduct1;

	[SerializeField]
	private GameObject posProduct2;

	/// <summary>
	/// Key suffix for saved state and selector of the product group: ids 0–2 make product 0, 3–5
	/// product 1, and so on up to 18–20 for product 6; id 7, for example, spawns product[2] and
	/// counts "product2".
	/// </summary>
	[SerializeField]
	private int id;

	/// <summary>
	/// Selects the "slzombie" stock that each tap spends.
	/// </summary>
	[SerializeField]
	private int idZombie;

	private void Start()
	{
		// Runs only when a countdown was saved for this object name and id.
		if (PlayerPrefs.HasKey("time" + gameObject.name + id.ToString()))
		{
			// The stamp counts UTC seconds since 2000-01-01, so it goes on across month ends.
			// Example: 40 s left is saved at stamp S. Reopening at S + 30 gives time = 10.
			time = PlayerPrefs.GetInt("time" + gameObject.name + id.ToString()) - ((int)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalSeconds - PlayerPrefs.GetInt("timethuc" + gameObject.name + id.ToString()));
			// Still running: show the busy state with slot children 1 to 6 hidden and resume
			// ticking from the restored time.
			if (time > 0)
			{
				locktime.SetActive(false);
				open.SetActive(true);
				lightoff.SetActive(false);
				transform.GetChild(0).gameObject.SetActive(true);
				transform.GetChild(6).gameObject.SetActive(false);
				transform.GetChild(1).gameObject.SetActive(false);
				transform.GetChild(2).gameObject.SetActive(false);
				transform.GetChild(3).gameObject.SetActive(false);
				transform.GetChild(4).gameObject.SetActive(false);
				transform.GetChild(5).gameObject.SetActive(false);
				StartCoroutine(thoigianxay());
			}
			else
			{
				// The countdown ended while the game was closed, so finish the same way as the
				// coroutine's time < 1 branch.
				locktime.SetActive(true);
				open.SetActive(false);
				lightoff.SetActive(true);
				i = 0;
				// Clearing tap progress makes the next feed start again at slot 1.
				PlayerPrefs.DeleteKey("may" + id);
				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(6).gameObject.SetActive(true);
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(2).gameObject.SetActive(true);
				transform.GetChild(3).gameObject.SetActive(true);
				transform.GetChild(4).gameObject.SetActive(true);
				transform.GetChild(5).gameObject.SetActive(true);
				if (id == 0 || id == 1 || id == 2)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[0], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product0", PlayerPrefs.GetInt("product0") + 1);
					Debug.Log("â");
				}
				if (id == 3 || id == 4 || id == 5)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[1], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product1", PlayerPrefs.GetInt("product1") + 1);
				}
				if (id == 8 || id == 7 || id == 6)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[2], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product2", PlayerPrefs.GetInt("product2") + 1);
				}
				if (id == 9 || id == 10 || id == 11)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[3], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product3", PlayerPrefs.GetInt("product3") + 1);
				}
				if (id == 14 || id == 13 || id == 12)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[4], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product4", PlayerPrefs.GetInt("product4") + 1);
				}
				if (id == 15 || id == 16 || id == 17)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[5], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product5", PlayerPrefs.GetInt("product5") + 1);
				}
				if (id == 20 || id == 19 || id == 18)
				{
					GameObject spawned = Instantiate(managerChar.instance.product[6], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
					spawned.transform.SetParent(posProduct1.transform);
					PlayerPrefs.SetInt("product6", PlayerPrefs.GetInt("product6") + 1);
				}
				// Counts every finished product, whatever its type.
				PlayerPrefs.SetInt("slproduct", PlayerPrefs.GetInt("slproduct") + 1);
				// Removing the saved time keeps the next Start from finishing this batch again.
				PlayerPrefs.DeleteKey("time" + gameObject.name + id.ToString());
				// Compares the count for the product index stored in "rdIdproduct" with
				// "rdMaxproduct"; with 2 and 5 the notice shows once "product2" reaches 5, and
				// missing keys read as 0.
				if (PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) >= PlayerPrefs.GetInt("rdMaxproduct"))
				{
					txtthongbao.instance.hienthongbao("Đã hoàn thành nhiệm vụ sản xuất", "produce mission is complete");
				}
			}
		}
		// Creates the total counter so the key exists before anything finishes.
		if (!PlayerPrefs.HasKey("slproduct"))
		{
			PlayerPrefs.SetInt("slproduct", 0);
		}
		// "may" holds the i value of the last counted tap, so children 1 to may+1 are hidden
		// again and the next tap takes the slot after it.
		if (PlayerPrefs.HasKey("may" + id))
		{
			i = PlayerPrefs.GetInt("may" + id) + 1;
			for (int j = 0; j <= PlayerPrefs.GetInt("may" + id); j++)
			{
				transform.GetChild(j + 1).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// On a fresh machine, taps 1 to 6 hide children 1 to 6, spending one stock unit each, and the
	/// sixth tap starts the 60-second countdown.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		if (PlayerPrefs.GetInt("slzombie" + idZombie) > 0)
		{
			// Saved before i++, so "may" holds the slot just used, and Start turns it back into i
			// = may + 1.
			PlayerPrefs.SetInt("may" + id, i);
			// Once i passes 5, taps still save "may" and raise i, but they hide nothing and spend
			// nothing.
			if (i < 6)
			{
				transform.GetChild(i + 1).gameObject.SetActive(false);
				PlayerPrefs.SetInt("slzombie" + idZombie, PlayerPrefs.GetInt("slzombie" + idZombie) - 1);
			}
			if (i == 5)
			{
				transform.GetChild(0).gameObject.SetActive(true);
				locktime.SetActive(false);
				open.SetActive(true);
				lightoff.SetActive(false);
				time = 60;
				StartCoroutine(thoigianxay());
			}
			i++;
		}
		else
		{
			txtthongbao.instance.hienthongbao("Không đủ nguyên liệu!", "Not enough material!");
		}
	}

	/// <summary>
	/// Each call waits one second, ticks once and starts the next call while time stays above zero,
	/// so one chain runs until the batch ends.
	/// </summary>
	private IEnumerator thoigianxay()
	{
		yield return new WaitForSeconds(1f);
		time--;
		// Remaining seconds and the UTC stamp are saved on every tick, which lets Start subtract
		// the time spent closed.
		PlayerPrefs.SetInt("time" + gameObject.name + id.ToString(), time);
		PlayerPrefs.SetInt("timethuc" + gameObject.name + id.ToString(), (int)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalSeconds);
		// Minutes and seconds without padding: 65 becomes "1:5".
		txttime.text = (time / 60).ToString() + ":" + (time % 60).ToString();
		if (time > 0)
		{
			StartCoroutine(thoigianxay());
		}
		// For an int this is the exact opposite of time > 0, so each tick either continues the
		// chain or finishes the batch, never both.
		if (time < 1)
		{
			locktime.SetActive(true);
			open.SetActive(false);
			lightoff.SetActive(true);
			// Resetting progress and showing all slots lets the machine be fed again.
			i = 0;
			PlayerPrefs.DeleteKey("may" + id);
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(6).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(2).gameObject.SetActive(true);
			transform.GetChild(3).gameObject.SetActive(true);
			transform.GetChild(4).gameObject.SetActive(true);
			transform.GetChild(5).gameObject.SetActive(true);
			if (id == 0 || id == 1 || id == 2)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[0], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product0", PlayerPrefs.GetInt("product0") + 1);
			}
			if (id == 3 || id == 4 || id == 5)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[1], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product1", PlayerPrefs.GetInt("product1") + 1);
			}
			if (id == 8 || id == 7 || id == 6)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[2], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product2", PlayerPrefs.GetInt("product2") + 1);
			}
			if (id == 9 || id == 10 || id == 11)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[3], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product3", PlayerPrefs.GetInt("product3") + 1);
			}
			if (id == 14 || id == 13 || id == 12)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[4], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product4", PlayerPrefs.GetInt("product4") + 1);
			}
			if (id == 15 || id == 16 || id == 17)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[5], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product5", PlayerPrefs.GetInt("product5") + 1);
			}
			if (id == 20 || id == 19 || id == 18)
			{
				GameObject spawned = Instantiate(managerChar.instance.product[6], new Vector3(UnityEngine.Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1f), Quaternion.identity);
				spawned.transform.SetParent(posProduct1.transform);
				PlayerPrefs.SetInt("product6", PlayerPrefs.GetInt("product6") + 1);
			}
			PlayerPrefs.SetInt("slproduct", PlayerPrefs.GetInt("slproduct") + 1);
			PlayerPrefs.DeleteKey("time" + gameObject.name + id.ToString());
			if (PlayerPrefs.GetInt("product" + PlayerPrefs.GetInt("rdIdproduct")) >= PlayerPrefs.GetInt("rdMaxproduct"))
			{
				txtthongbao.instance.hienthongbao("Đã hoàn thành nhiệm vụ sản xuất", "produce mission is complete");
			}
		}
	}
}
