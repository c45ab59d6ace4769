/*
 * Shop that fills its first four children with random offers on Start and on each Refresh, which
 * ReBuy can trigger by message. Each offer is a weapon or an item with even odds. Its price comes
 * from Random.Range(MinMoney, MaxMoney), whose integer form excludes the maximum, so 10 and 20
 * give 10 to 19. Clearing isNull reopens the offer for purchase.
 */
using UnityEngine;
using UnityEngine.UI;
public class ProductManager : MonoBehaviour
{
    [Header("基础设置")]
    /// <summary>
    /// 最大种子值
    /// </summary>
    public int MaxMoney;
    /// <summary>
    /// 最小种子值
    /// </summary>
    public int MinMoney;
    /// <summary>
    /// 背包数据
    /// </summary>
    public BagData bagData;
    [Header("武器商品设置")]
    /// <summary>
    /// 武器图鉴
    /// </summary>
    public WeaponBooks ShopWeapons;
    [Header("物品商品设置")]
    /// <summary>
    /// 物品图鉴
    /// </summary>
    public GoodBooks ShopGoods;
    private void Start()
    {
        Refresh();
    }
    /// <summary>
    /// 刷新方法
    /// 使用随机数随机出一个商品，在事先设置好的商品表中根据ID索引图片
    /// 定义的商品如果没有被购买则一直会刷新这个物品
    /// </summary>
    public void Refresh()
    {
        // The object needs at least four children.
        for (int i = 0; i < 4; i++)
        {
            // An offer keeps its BuyId across restocks, so one Buy button buys one offer.
            BuyId buyId=transform.GetChild(i).gameObject.GetComponent<BuyId>();
            if (!buyId)
                buyId=transform.GetChild(i).gameObject.AddComponent<BuyId>();
            if (Random.Range(0,2)==0)//随机类型为武器
            {
                buyId.goodsType = BagId.GoodsType.武器;
                int num=Random.Range(0, ShopWeapons.weapons.Count);
                for (int j = 0; j < ShopWeapons.weapons.Count; j++)
                {
                    if (j==num)
                    {
                        buyId.id = ShopWeapons.weapons[j].id;
                        break;
                    }
                }
                // The sprite is looked up using the weapon's id as the list index, not num.
                buyId.sprite = ShopWeapons.weapons[buyId.id].sprite;
                buyId.money = Random.Range(MinMoney, MaxMoney);
            }
            else//随机类型为物品
            {
                buyId.goodsType = BagId.GoodsType.物品;
                // For items, the random index itself serves as the id.
                buyId.id = Random.Range(0, ShopGoods.goodAllariles.Count);
                buyId.sprite = ShopGoods.goodAllariles[buyId.id].sprite;
                buyId.money = Random.Range(MinMoney, MaxMoney);
            }
            buyId.bagData = bagData;
            buyId.isNull = false;
        }
    }
}
