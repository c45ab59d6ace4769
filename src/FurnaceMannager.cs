/*
 * Holds a list of furnace recipes and the related UI references; Start is empty, so this component
 * has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FurnaceMannager : MonoBehaviour
{
    /// <summary>
    /// 创建合成列表
    /// </summary>
    [Header("基础设置")]
    public List<furnace> furnaces=new List<furnace>();
    [Header("UI")]
    public Image FormTo;
    public Button Firing;
    public Button Fire;
    void Start()
    {
    }
}
