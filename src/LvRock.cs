/*
 * Puts this pickup into the bag of the GameManner object when a 人物-tagged collider touches it,
 * then destroys the pickup. Slots are scanned in order. An empty slot takes the item with a count
 * of 1, and an 物品 slot with the same ID and fewer than 32 gains one.
 */
using UnityEngine;

public class LvRock : MonoBehaviour
{
    public BagData bag;
    public int ID;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        bag = GameObject.Find("GameManner").GetComponent<GameManager>().bag;
        if (collision.CompareTag("人物"))
        {
            // The first match wins, so with slots [empty, ID 5 ×3] a pickup of ID 5 fills slot 0
            // instead of stacking. If no slot matches, the pickup stays in the scene.
            foreach(BagId b in bag.Bag)
            {
                if (b.isNone == true)
                {
                    b.isNone = false;
                    b.num = 1;
                    b.id = ID;
                    b.sprite = this.GetComponent<SpriteRenderer>().sprite;
                    b.goodsType = BagId.GoodsType.物品;
                    Destroy(this.gameObject);//销毁
                    break;
                }
                // A stack at 32 is skipped, so a further pickup of that ID moves on to later
                // slots.
                if (b.id == ID&&b.num<32&&b.goodsType==BagId.GoodsType.物品) { 
                    b.num++;
                    Destroy(this.gameObject); //销毁
                    break;
                }
            }
        }
    }
}
