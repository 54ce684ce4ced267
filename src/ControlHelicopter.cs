/*
 * Places this object 1.4 units above the camera at z 1 every frame. It sets x scale to −0.5 when
 * ControllerPlayer.checkquay is false and to +0.5 otherwise, with 0.5 on the other axes.
 */
using UnityEngine;

public class ControlHelicopter : MonoBehaviour
{
    public GameObject Camera;
    // Update is called once per frame
    void Update()
    {
        Vector3 posCamera = Camera.transform.position;

        gameObject.transform.position = new Vector3(posCamera.x,posCamera.y+1.4f, 1);

        if (!ControllerPlayer.instance.checkquay)
        {
            gameObject.transform.localScale = new Vector3(-0.5f, 0.5f,0.5f);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
    }
}
