using UnityEngine;
using UnityEngine.UI;
public class BuyId :MonoBehaviour
{
    public int money;
    public int id;
    public Sprite sprite;
    public BagId.GoodsType goodsType = BagId.GoodsType.武器;
    public BagData bagData;
    public bool isNull;
    public bool isOk;
    Button Buy;
    int num;
    void Start()
    {
        Buy = transform.GetChild(0).gameObject.GetComponent<Button>();        
        Buy.onClick.AddListener(buy);
    }
    /// <summary>
    /// Places the goods in the first empty bag slot and charges money for it once.
    /// </summary>
    void buy()
    {
        if (!isNull)
        {
        if (PlayerPrefs.GetInt("Money") >= money)
        {
            isOk = true;
        }
        if (isOk)
        {
                foreach (var item in bagData.Bag)
                {
                    if (item.isNone)
                    {
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - money);
                        item.id = id;
                        item.num = 1;
                        item.goodsType = goodsType;
                        item.sprite = sprite;
                        item.isNone = false;
                        // After a sale the item is marked sold so it can't be bought twice.
                        id = 999;
                        isNull = true;
                        sprite = null;
                        break;
                    }
                }
            // isOk is reset even when no bag slot was free; then nothing is charged.
            isOk = false;
        }
    }
}
    /// <summary>
    /// Redraws the icon and price every frame.
    /// </summary>
    private void Update()
    {
        gameObject.GetComponent<Image>().sprite = sprite;
        Buy.transform.GetChild(0).GetComponent<Text>().text = money.ToString()+"元";
    }
}
