/*
 * On Start, adds a CaseId to every child and gives each one the shared bagData; cases keeps child
 * order, which is the order BagCase.Deposit scans.
 */
using System.Collections.Generic;
using UnityEngine;


public class CaseManager : MonoBehaviour
{
    /// <summary>
    /// 背包属性
    /// </summary>
    public BagData bagData;
    public List<CaseId> cases;
    private void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            cases.Add(transform.GetChild(i).gameObject.AddComponent<CaseId>());
            cases[i].bagData = bagData;
        }
    }
}
