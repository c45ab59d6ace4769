/*
 * Holds an inspector-edited list of Regular items, allocated with capacity two.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoodsFather : MonoBehaviour
{
    [Header("物品列表")]
    public List<Regular> Goods=new List<Regular>(2);
}
