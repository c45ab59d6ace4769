/*
 * Trigger pickup: when a collider tagged TagName enters, the pickup goes into the first empty bag
 * slot as one 物品 with id ID and this object's sprite, and is then destroyed; with no empty slot it
 * stays.
 */
using UnityEngine;

public class Getfloor : MonoBehaviour
{
    public int ID;
    public BagData bag;
    public string TagName;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(TagName))
        {
            // Only the first 12 bag entries are checked.
            for (int i = 0; i < 12; i++)
            {
                if(bag.Bag[i].isNone)
                {
                    BagId bagId = bag.Bag[i];
                    bagId.isNone = false;
                    bagId.num = 1;
                    bagId.id = ID;
                    bagId.goodsType = BagId.GoodsType.物品;
                    bagId.sprite = GetComponent<SpriteRenderer>().sprite;
                    Destroy(gameObject);
                    return;
                }
            }
        }    
    }
}
