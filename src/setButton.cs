/*
 * In Start, adds music.instance.battat to this Button's onClick when id is 0. Any other id gets
 * sound.instance.battat.
 */
using UnityEngine;
using UnityEngine.UI;

public class setButton : MonoBehaviour
{
    [SerializeField] private int id;       // id == 0 => music, id == 1 => sound

    private void Start()
    {
        if (id == 0)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(music.instance.battat);
        }
        else
            gameObject.GetComponent<Button>().onClick.AddListener(sound.instance.battat);
    }
}
