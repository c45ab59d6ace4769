using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bag slot; id, type, sprite, count and the empty flag together describe what it holds.
/// </summary>
[System.Serializable]
public class BagId : MonoBehaviour
{
    /// <summary>
    /// 物品唯一ID
    /// </summary>
    public int id;
    /// <summary>
    /// 数量Text组件
    /// </summary>
    public Text numText;
    /// <summary>
    /// 物品枚举类型
    /// </summary>
    public GoodsType goodsType;
    /// <summary>
    /// 物品图形组件
    /// </summary>
    public Sprite sprite;
    /// <summary>
    /// 是否为空
    /// </summary>
    public bool isNone;
    /// <summary>
    /// 物品数量
    /// </summary>
    public int num;
    /// <summary>
    /// 设置图片Text
    /// </summary>
    public void SetImg()
    {
        gameObject.GetComponent<Image>().sprite = sprite;
        if (numText)
        {
            numText.text = num + "";
            if (num > 1)
            {
                numText.gameObject.SetActive(true);
            }
            else
            {
                numText.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Refreshes every frame so the slot follows any change made elsewhere.
    /// </summary>
    private void Update()
    {
        SetImg();
    }
    //枚举
    public enum GoodsType
    {
        武器,
        物品,
        铠甲,
        头盔,
        材料,
        无,
    }
}
