using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 合成书
/// </summary>
[CreateAssetMenu(fileName = "new forgingBag", menuName = "forg/Bag")]
public class forgingBag : ScriptableObject
{
    /// <summary>
    /// 合成个体集合
    /// </summary>
    public List<forgingItem> items=new List<forgingItem>();
}
