/*
 * Holds two dialog references set in the inspector, and its Start and Update are empty.
 */
using UnityEngine;

public class btnNext : MonoBehaviour
{
    [SerializeField] private GameObject dialogDong, dialogMo;
    void Start()
    {
    }
    void Update()
    {

    }

}
