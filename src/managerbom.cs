/*
 * Publishes a static instance that holds the bom prefab array.
 */
using UnityEngine;

public class managerbom : MonoBehaviour
{
    public GameObject[] bom;
    public static managerbom instance;
    private void Awake()
    {
        instance = this;
    }
}
