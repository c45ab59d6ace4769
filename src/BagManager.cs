/*
 * Turns each child of this object into a BagCase on Start and binds child i to bagData.Bag[i], so
 * child order must match the bag list order, and bagData.Bag needs at least as many entries as
 * there are children.
 */
using System.Collections.Generic;
using UnityEngine;

public class BagManager : MonoBehaviour
{
    /// <summary>
    /// 背包数据
    /// </summary>
    public BagData bagData;
    /// <summary>
    /// 管理器
    /// </summary>
    public CaseManager manager;
    /// <summary>
    /// 背包子物品集合
    /// </summary>
    public List<BagCase> BagCases;
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            BagCases.Add(transform.GetChild(i).gameObject.AddComponent<BagCase>());
            BagCases[i].bagId = bagData.Bag[i];
            BagCases[i].bagData = bagData;
            BagCases[i].Myid = i;
            BagCases[i].manager = manager;
        }
    }
}
