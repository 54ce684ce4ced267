/*
 * When a left click or tap lands over a UI element while btnslzombie.check is true, it sets the
 * parent animator's btnslzombie parameter to 1 and clears check.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class dongButtonSL : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && btnslzombie.instance.check) 
        {
            if(EventSystem.current.IsPointerOverGameObject())
            {
                transform.parent.GetComponent<Animator>().SetInteger("btnslzombie", 1);
                btnslzombie.instance.check = false;
            }    
        }

    }

}
