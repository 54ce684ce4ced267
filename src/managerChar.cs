/*
 * Holds the character and product prefab arrays that CharAutoMove reads. In Start it lays out the
 * stored stock: for each id from 0 to 6 it spawns as many product copies as the key "product"+id
 * holds, at random x between posProduct1 and posProduct2, and parents them to posProduct1.
 */
using UnityEngine;

public class managerChar : MonoBehaviour
{
    public static managerChar instance;
    public GameObject[] character;
    public GameObject[] product;
    [SerializeField] private GameObject posProduct1, posProduct2;
    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The loop runs through index 6, so the product array needs at least seven entries. For
        // example, product2 = 3 spawns three copies of product[2].
        for(int i=0;i<=6;i++)
        {
            if(PlayerPrefs.GetInt("product"+i)>0)
            {
                for (int j = 0; j < PlayerPrefs.GetInt("product" + i); j++)
                {
                    // Each copy uses posProduct1's y and z minus 1, so it sits one unit nearer the
                    // camera than that anchor.
                    GameObject _product = Instantiate(instance.product[i], new Vector3(Random.Range(posProduct1.transform.position.x, posProduct2.transform.position.x), posProduct1.transform.position.y, posProduct1.transform.position.z - 1), Quaternion.identity);
                    _product.transform.SetParent(posProduct1.transform);
                }    
            }    
        }    
    }

}
