/*
 * Throws the bait moi from vitritha's position with a fixed impulse of 2 units: leftward when
 * ControllerPlayer.checkquay is false and rightward otherwise. Start sets bombaitno to 2, which is
 * the value nhantha checks before it throws.
 */
using UnityEngine;

public class thamoi : MonoBehaviour
{
    public GameObject vitritha;
    public Vector3 postha;
    public GameObject moi;

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("bombaitno", 2);
    }

    // Update is called once per frame
    void Update()
    {
        // postha is copied every frame, so a throw starts from the last updated position.
        postha = vitritha.transform.position;
    }

    public void nhantha()
    {
        if (PlayerPrefs.GetInt("bombaitno") == 2)
        {
            GameObject _bom = Instantiate(moi, postha, Quaternion.identity);
            if (!ControllerPlayer.instance.checkquay)
            {
                _bom.GetComponent<Rigidbody2D>().AddForce(new Vector3(-2, 0, 0), ForceMode2D.Impulse);
            }
            else
            {
                _bom.GetComponent<Rigidbody2D>().AddForce(new Vector3(2, 0, 0), ForceMode2D.Impulse);
            }
        }
    }
}
