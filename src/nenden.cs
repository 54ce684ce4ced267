/*
 * A background panel that, when pressed, hides itself along with the equip and upgrade panels.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class nenden : MonoBehaviour, IPointerDownHandler
{
    public GameObject equip, upgrade;
    public void OnPointerDown(PointerEventData eventData)
    {
        gameObject.SetActive(false);
        equip.SetActive(false);
        upgrade.SetActive(false);
    }
}
