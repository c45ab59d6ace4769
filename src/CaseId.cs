/*
 * Storage case button that moves its contents back into the bag when clicked, the reverse of
 * BagCase.Deposit. takeOut scans bagData.Bag in list order, stops at the first slot it fills, and
 * then resets this case to the empty state (id 999, count 0, type 无). Unlike Deposit, it keeps a
 * weapon's stored count. CaseManager adds this component to each of its children and sets bagData.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseId : MonoBehaviour
{
    /// <summary>
    /// 物品编号
    /// </summary>
    public int id = 999;
    /// <summary>
    /// 物品数量
    /// </summary>
    public int num;
    /// <summary>
    /// 物品图片
    /// </summary>
    public Sprite sprite;
    /// <summary>
    /// 是否为空
    /// </summary>
    public bool isNone=true;
    /// <summary>
    /// 物品类型
    /// </summary>
    public BagId.GoodsType goodsType=BagId.GoodsType.无;
    /// <summary>
    /// 背包数据
    /// </summary>
    public BagData bagData;
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(takeOut);
    }
    private void takeOut()
    {
        //判断属于什么类型的物品
        foreach (var item in bagData.Bag)
        {
            //1为武器赋值
            if (goodsType == BagId.GoodsType.武器)
            {
                // A weapon goes only into the first empty bag slot.
                if (item.isNone)
                {
                    item.isNone=false;
                    item.sprite = sprite;
                    item.num = num;
                    item.id=id;
                    item.goodsType = goodsType;
                    id = 999;
                    num = 0;
                    isNone = true;
                    sprite = null;
                    goodsType = BagId.GoodsType.无;
                    break;
                }
            }//2为物品
            else if (goodsType == BagId.GoodsType.物品)
            {
                // The first bag slot in order that is empty or holds the same item id wins, so a
                // matching stack further down is not merged into.
                if (item.isNone)
                {
                    item.isNone = false;
                    item.sprite = sprite;
                    item.num = num;
                    item.id = id;
                    item.goodsType = goodsType;
                    id = 999;
                    num = 0;
                    isNone = true;
                    sprite = null;
                    goodsType = BagId.GoodsType.无;
                    break;
                }
                else if (item.id == id && item.goodsType == BagId.GoodsType.物品)
                {
                    // Merging adds the counts with no cap: 4 in the case plus 3 in the slot gives
                    // 7.
                    item.num += num;
                    id = 999;
                    num = 0;
                    isNone = true;
                    sprite = null;
                    goodsType = BagId.GoodsType.无;
                    break;
                }
            }
        }
    }
    private void Update()
    {
        GetComponent<Image>().sprite= sprite;
        // The count label on child 0 is shown only for counts above 1.
        if (num > 1)
        {
            transform.GetChild(0).gameObject.GetComponent<Text>().text = num.ToString();
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
