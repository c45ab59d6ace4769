using System.Collections.Generic;
using UnityEngine;
/// <summary>
///合成物(所需材料)
/// </summary>
[CreateAssetMenu(fileName = "new Item", menuName = "forg/Item")]
public class forgingItem : ScriptableObject
{
    /// <summary>
    /// 合成类型
    /// </summary>
    public forgingType type;
    /// <summary>
    /// 武器
    /// </summary>
    public WeaponAllrabri weapon;
    /// <summary>
    /// 物品
    /// </summary>
    public GoodAllarile good;
    /// <summary>
    /// 需要的数量
    /// </summary>
    public List<int>num=new List<int>(); 
    /// <summary>
    /// 物品
    /// </summary>
    public List<GoodAllarile> goods=new List<GoodAllarile>();
}
