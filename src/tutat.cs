/*
 * Deactivates its own object two seconds after Start or after each re-enable, so each showing
 * lasts about two seconds.
 */
using System.Collections;
using UnityEngine;

public class tutat : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(tatsau2s());
	}

	private void OnEnable()
	{
		StartCoroutine(tatsau2s());
	}

	private void Update()
	{
	}

	private IEnumerator tatsau2s()
	{
		yield return new WaitForSeconds(2f);
		gameObject.SetActive(false);
	}
}
