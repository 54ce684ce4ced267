using UnityEngine;
using UnityEngine.UI;

public class setButton : MonoBehaviour
{
    [SerializeField] private int id;       // id == 0 => music, id == 1 => sound

    private void Start()
    {
        if (id == 0)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("ObjectMusic").GetComponent<music>().battat);
        }
        else
            gameObject.GetComponent<Button>().onClick.AddListener(GameObject.Find("ObjectSound").GetComponent<sound>().battat);
    }
}
