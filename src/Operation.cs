/*
 * Drives a detail panel for one bag slot, bagId. Refresh fills the slider range, icon and stat
 * text from the weapon or goods table, and Update shows the slider as value/max each frame. The
 * Use, Discard and Cancel buttons, wired in Start, act on bagId and then hide this panel. Use
 * swaps a weapon with the equipped one held in wQSZ and arms. For an item, it adds the item's
 * bonuses times the slider count to man and takes that many from the stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Operation : MonoBehaviour
{
    [Header("获取物品数据")]
    public WQSZ wQSZ;
    public BagId bagId;
    public BagId arms;
    public WeaponBooks weaponBook;
    public GoodBooks goodBooks;

    [Header("增益设置")]
    public 属性 man;
    /// <summary>
    /// 按钮需要控制两个位置
    /// 武器槽位物品对象
    /// </summary>

    [Header("使用和丢弃的按钮")]
    public Button Use;
    public Button Discard;
    public Button Cancel;

    [Header("叠加需要的UI")]
    public Slider num;
    public Text numText;
    public Image Sprite;
    public Text Content;

    private int Tsid;
    private Sprite Tssprite;

    private void Start()
    {
        Use.onClick.AddListener(UseGoods);
        Discard.onClick.AddListener(DiscardGoods);
        Cancel.onClick.AddListener(HandSlide);
    }

    public void Refresh()
    {
        // The slider runs from 1 to the slot's count. Refresh reads bagId throughout, so bagId
        // must be set before it runs.
        num.maxValue = bagId.num;
        num.minValue = 1;
        Sprite.sprite = bagId.sprite;
        
        string l = "";
        if (bagId.goodsType == BagId.GoodsType.武器)
        {
            // bagId.id indexes the weapon table here and the goods table below, so it must lie
            // within the table its type selects.
            l += "名称：" + weaponBook.weapons[bagId.id].name + "\n";
            l += "伤害：" + weaponBook.weapons[bagId.id].hurt + "\n";
            l += "CD：" + weaponBook.weapons[bagId.id].cd + "\n";
        }
        else
        {
            l += "名称：" + goodBooks.goodAllariles[bagId.id].name + "\n";

            // Bonuses of zero are left out. The rest are wrapped in rich-text colour tags.
            if(goodBooks.goodAllariles[bagId.id].addHp!=0)
                l += "增加血量：" + "<color=#FF0000>" + goodBooks.goodAllariles[bagId.id].addHp +"</color>"+ "\n";
            if (goodBooks.goodAllariles[bagId.id].addMp != 0)
                l += "增加体力：" + "<color=#436EEE>" + goodBooks.goodAllariles[bagId.id].addMp + "</color>" + "\n";
            if (goodBooks.goodAllariles[bagId.id].addExp != 0)
                l += "增加经验：" + "<color=#4169E1>" + goodBooks.goodAllariles[bagId.id].addExp+ "</color>" + "\n";
        }
        Content.text = l;


    }
    // Update is called once per frame
    void Update()
    {
        numText.text = num.value + "/" + num.maxValue;
    }
    
    void UseGoods()
    {
        if (bagId.goodsType == BagId.GoodsType.武器) {
            // The slot's id and sprite are parked in Tsid and Tssprite, so the equipped weapon's
            // values can overwrite the slot before the equipped side takes the parked ones.
            Tsid = bagId.id;
            Tssprite = bagId.sprite;

            bagId.id = wQSZ.id;
            bagId.sprite = arms.sprite;

            wQSZ.id = Tsid;
            arms.sprite = Tssprite;
            arms.id = Tsid;
            this.gameObject.SetActive(false);
        }else if(bagId.goodsType == BagId.GoodsType.物品) {
            // Bonuses scale with the chosen count: an addHp of 10 with the slider at 3 adds 30 Hp.
            man.Hp += goodBooks.goodAllariles[bagId.id].addHp* (int)num.value;
            man.Mp += goodBooks.goodAllariles[bagId.id].addMp* (int)num.value;
            man.Exp += goodBooks.goodAllariles[bagId.id].addExp* (int)num.value;
            // The slider tops out at maxValue, so this holds only when the whole stack is chosen,
            // and the slot is then reset to empty with id 999. Example: with a count of 4, a
            // slider value of 4 clears the slot and a value of 2 leaves 2.
            if (num.value > (num.maxValue-1)) {
                bagId.id = 999;
                bagId.isNone = true;
                bagId.sprite = null;
                bagId.num = 0;
                bagId.goodsType = BagId.GoodsType.无;
                bagId.SetImg();
            } else { 
                bagId.num -= (int)num.value;
            }
        }

        this.gameObject.SetActive(false);
    }

    void DiscardGoods()
    {

        // At the slider's maximum the slot is emptied. Any lower value removes a single unit.
        if (num.value > (num.maxValue - 1))
        {
            bagId.isNone = true;
            bagId.id = 999;
            bagId.num = 0;
            bagId.sprite = null;
            bagId.goodsType = BagId.GoodsType.无;
            bagId.SetImg();
        }
        else
        {
            bagId.num -= 1;
        }

        this.gameObject.SetActive(false);
    }

    void HandSlide()
    {
        this.gameObject.SetActive(false);
    }
}
