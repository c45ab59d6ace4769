using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 背包数据存放
/// </summary>
[System.Serializable]
public class BagData : MonoBehaviour
{
    /// <summary>
    /// 背包
    /// </summary>
    [Header("UI数据")]
    public List<BagId> Bag;
}
