/*
 * Forging screen for the recipes in a forgingBag. Start adds one button per recipe under
 * ItemFather with its name and icon, then Refresh draws the recipe indexed by ItemId, which is 0
 * until something else sets it. Refresh shows that recipe's materials with their counts, its
 * result icon and a text of its stats. forging works on the shared BagData held by GameManager: it
 * first checks the bag, then takes the materials out stack by stack and puts the result into a
 * free slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class forgingManager : MonoBehaviour
{
    [Header("物品部分")]
    public forgingBag bag;
    public GameObject ItemButon;
    public Transform ItemFather;
    [Header("材料部分")]
    public GameObject Science;
    public Transform ScienceFather;
    [Header("详细属性")]
    public Image ItemImg;
    public Text ItemContent;
    [HideInInspector]
    public int ItemId;

    // Start is called before the first frame update
    void Start()
    {
        //生成物品按钮列表
        for (int i = 0; i < bag.items.Count; i++)
        {
            // Buttons follow the order of bag.items, so button k stands for recipe k. A type other
            // than Weapon or Goods keeps the prefab's text and icon.
            Transform thisButon = Instantiate(ItemButon, ItemFather).transform;

            if (bag.items[i].type == forgingType.Weapon)
            {
                thisButon.Find("名称").GetComponent<Text>().text = bag.items[i].weapon.name;
                thisButon.Find("图标").GetComponent<Image>().sprite = bag.items[i].weapon.sprite;
            }
            else if (bag.items[i].type == forgingType.Goods)
            {
                thisButon.Find("名称").GetComponent<Text>().text = bag.items[i].good.name;
                thisButon.Find("图标").GetComponent<Image>().sprite = bag.items[i].good.sprite;
            }
        }
        Refresh();
    }

    //刷新方法
    public void Refresh()
    {
        //销毁旧的材料图标
        for (int i = 0; i < ScienceFather.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so counting up against childCount
            // still reaches every old icon.
            Destroy(ScienceFather.GetChild(i).gameObject);
        }
        //生成材料图标
        for (int i = 0; i < bag.items[ItemId].goods.Count; i++)
        {
            // goods and num are parallel lists: num[i] is how many of goods[i] the recipe asks
            // for.
            Transform thisC = Instantiate(Science, ScienceFather).transform;
            thisC.Find("num").GetComponent<Text>().text = "x" + bag.items[ItemId].num[i].ToString();
            thisC.Find("Image").GetComponent<Image>().sprite = bag.items[ItemId].goods[i].sprite;
        }
        //给物品图标赋值
        if (bag.items[ItemId].type == forgingType.Goods)
        {
            ItemImg.sprite = bag.items[ItemId].good.sprite;
        }
        else if (bag.items[ItemId].type == forgingType.Weapon)
        {
            ItemImg.sprite = bag.items[ItemId].weapon.sprite;
        }

        //给详细属性值赋值
        string str = "";
        // Goods list only their nonzero gains, each coloured with a rich-text tag: addHp 5 with
        // addMp 0 gives a name line and a red 增加血量：5 line. Any recipe that is not Goods is
        // described as a weapon, with its damage and CD.
        if (bag.items[ItemId].type == forgingType.Goods)
        {
            str = "名称：" + bag.items[ItemId].good.name + "\n";
            if (bag.items[ItemId].good.addHp != 0)
            {
                str += "增加血量：<color=#FF0000>" + bag.items[ItemId].good.addHp + "</color>\n";
            }
            if (bag.items[ItemId].good.addMp != 0)
            {
                str += "增加体力：<color=#436EEE>" + bag.items[ItemId].good.addMp + "</color>\n";
            }
            if (bag.items[ItemId].good.addExp != 0)
            {
                str += "增加经验：<color=#4169E1>" + bag.items[ItemId].good.addExp + "</color>\n";
            }
        }
        else
        {
            str = "名称：" + bag.items[ItemId].weapon.name + "\n";
            str += "伤害：" + bag.items[ItemId].weapon.hurt + "\n";
            str += "CD：" + bag.items[ItemId].weapon.cd + "\n";
        }
        ItemContent.text = str;
    }

    /// <summary>
    /// When the shared bag holds every material of the recipe, takes them out and puts the result
    /// into the first empty slot; otherwise the bag is left as it is.
    /// </summary>
    public void forging()
    {
        BagData bagData = GameObject.Find("GameManner").GetComponent<GameManager>().bag;
        bool isEnough = false;
        // num[i] counts how much of material i has been taken so far, with room for six materials.
        int[] num = new int[6];
        //先数材料，不够就不动背包
        for (int i = 0; i < bag.items[ItemId].num.Count; i++)
        {
            // Each material's total is summed over every goods-type slot with its id. A need of 5
            // is therefore met by stacks of 3 and 4 (have = 7).
            int have = 0;
            foreach (BagId item in bagData.Bag)
            {
                if (item.goodsType == BagId.GoodsType.物品 && bag.items[ItemId].goods[i].id == item.id)
                {
                    have += item.num;
                }
            }
            if (have < bag.items[ItemId].num[i])
            {
                print("没有成功");
                return;
            }
        }
        //查找背包
        foreach (BagId item in bagData.Bag)
        {
            //查找材料数量
            for (int i = 0; i < bag.items[ItemId].num.Count; i++)
            {
                //判断是否符合条件
                if (item.goodsType == BagId.GoodsType.物品 && bag.items[ItemId].goods[i].id == item.id)
                {
                    // Strictly greater: a stack holding exactly the count still required goes to
                    // the else branch and is emptied.
                    if (item.num > bag.items[ItemId].num[i] - num[i])
                    {
                        // Continuing that example: the stack of 3 is not more than the 5 still
                        // needed, so it is emptied and num becomes 3. The stack of 4 is more than
                        // the 2 left, so it drops to 2 and num becomes 5. Once a material is
                        // complete, a later matching stack that still holds items loses 0 here.
                        item.num -= bag.items[ItemId].num[i] - num[i];
                        num[i] = bag.items[ItemId].num[i];
                        print("ta够了" + item.num);
                        // The break means each slot is matched against at most one material, the
                        // first in the recipe with its id.
                        break;
                    }
                    else
                    {
                        print("ta不够");
                        // A stack that is not enough is emptied and the slot freed.
                        num[i] += item.num;
                        item.num = 0;
                        item.id = 999;
                        item.isNone = true;
                        item.sprite = null;
                        item.goodsType = BagId.GoodsType.无;
                        break;
                    }

                }

            }
        }

        // Every material was counted above; a recipe with no materials forges nothing.
        if (bag.items[ItemId].num.Count > 0 && num[0] == bag.items[ItemId].num[0])
        {
            isEnough = true;
            print("材料够了");
        }
        else
        {
            print("没有成功");
        }

        if (isEnough)
        {
            // A stack emptied above has isNone set, so the result can land in a slot just freed;
            // the new slot holds one item.
            foreach (BagId item in bagData.Bag)
            {
                if (item.isNone)
                {
                    item.isNone = false;
                    item.num = 1;
                    // A recipe with a weapon set produces that weapon's sprite and id with the 武器
                    // type; otherwise it produces its good with the 物品 type.
                    item.sprite = bag.items[ItemId].weapon ? bag.items[ItemId].weapon.sprite : bag.items[ItemId].good.sprite;
                    item.id = bag.items[ItemId].weapon ? bag.items[ItemId].weapon.id : bag.items[ItemId].good.id;
                    item.goodsType = bag.items[ItemId].weapon ? BagId.GoodsType.武器 : BagId.GoodsType.物品;
                    break;
                }
            }
        }
    }

}
