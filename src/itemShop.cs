using UnityEngine;
using UnityEngine.EventSystems;
public class itemShop : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    private int loai;       // loai == 0 => skill, else bomb
    [SerializeField]
    private int id;         // the skill id, or the bomb type from 1 as in "bom1"
    [SerializeField]
    private int gia;
    /// <summary>
    /// Selects this item for btnBuyShop.buy.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        PlayerPrefs.SetInt("chonloai", loai);
        if (loai == 0)
        {
            PlayerPrefs.SetInt("idskill", id);
            PlayerPrefs.SetInt("coinskill", gia);
        }
        else
        {
            PlayerPrefs.SetInt("loaibom", id);
            PlayerPrefs.SetInt("giabom", gia);
        }
    }
}
