/*
 * Shows dialog and nenden when a mouse release on this object's collider happens while pointer 0
 * is not over a UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class clickHelicopter : MonoBehaviour
{
    public GameObject dialog;
    public GameObject nenden;
    private void OnMouseUp()
    {       
            if (!EventSystem.current.IsPointerOverGameObject(0)) 
            {
                dialog.SetActive(true);
                nenden.SetActive(true);
            }
                
        
    }
}
