/*
 * Holds one public integer id on a game object, with no behaviour.
 */
using UnityEngine;

public class product : MonoBehaviour
{
	public int id;
}
