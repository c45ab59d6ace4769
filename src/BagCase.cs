/*
 * Bag slot button that moves its item into the storage cases listed by CaseManager when clicked.
 * Deposit scans manager.cases in list order and stops at the first case it fills, then writes the
 * emptied slot back to bagData.Bag at index Myid, which BagManager assigns. Only weapon and item
 * types move; any other type leaves the slot unchanged. Update redraws the icon and count from
 * bagId every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BagCase : MonoBehaviour
{
    /// <summary>
    /// 获取离线保存
    /// </summary>
    public int Myid;
    /// <summary>
    /// 管理类
    /// </summary>
    public CaseManager manager;
    /// <summary>
    /// 物品
    /// </summary>
    public BagId bagId;
    /// <summary>
    /// 背包数据
    /// </summary>
    public BagData bagData;
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(Deposit);
    }
    /// <summary>
    /// 存
    /// </summary>
    private void Deposit()
    {
        //判断属于什么类型的物品
        foreach (var item in manager.cases)
        {
            //1为武器赋值
            if (bagId.goodsType==BagId.GoodsType.武器)
            {
                // A weapon goes only into the first empty case and never stacks.
                if (item.isNone)
                {
                    item.id = bagId.id;
                    item.sprite = bagId.sprite;
                    item.goodsType = bagId.goodsType;
                    // Weapons are stored with a count of 1 whatever bagId.num holds.
                    item.num = 1;
                    item.isNone = false;
                    // Id 999 with isNone true is the empty-slot state, the same as CaseId's
                    // default id.
                    bagId.id = 999;
                    bagId.isNone = true;
                    bagId.num = 0;
                    bagId.sprite = null;
                    bagId.goodsType = BagId.GoodsType.无;
                    bagData.Bag[Myid] = bagId;
                    break;
                }
            }//2为物品
            else if (bagId.goodsType == BagId.GoodsType.物品)
            {
                // The first case in list order that is either empty or holds the same item wins:
                // with cases [empty, id 5 x2], a slot holding id 5 x3 fills the empty case, giving
                // two stacks of id 5.
                if (item.isNone)
                {
                    item.id = bagId.id;
                    item.sprite = bagId.sprite;
                    item.goodsType = bagId.goodsType;
                    item.num = bagId.num;
                    item.isNone = false;
                    bagId.id = 999;
                    bagId.isNone = true;
                    bagId.num = 0;
                    bagId.sprite = null;
                    bagId.goodsType = BagId.GoodsType.无;
                    bagData.Bag[Myid] = bagId;
                    break;
                }
                else if(item.id==bagId.id&& item.goodsType== BagId.GoodsType.物品)
                {
                    // Stacks have no upper limit; the counts simply add.
                    item.num+=bagId.num;
                    bagId.id = 999;
                    bagId.isNone = true;
                    bagId.num = 0;
                    bagId.sprite = null;
                    bagId.goodsType = BagId.GoodsType.无;
                    bagData.Bag[Myid] = bagId;
                    break;
                }
            }                 
        }
    }
    private void Update()
    {
        GetComponent<Image>().sprite = bagId.sprite;
        if (bagId.num>1)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.GetComponent<Text>().text = bagId.num.ToString();
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
