using UnityEngine;

/// <summary>
/// One smelting recipe: the input, the output and the fire power it needs.
/// </summary>
[CreateAssetMenu(fileName = "new Furnace", menuName = "Furnace/Furnace")]
public class furnace : ScriptableObject
{
    /// <summary>
    /// 合成前
    /// </summary>
    public GoodAllarile Firing;
    /// <summary>
    /// 合成后
    /// </summary>
    public GoodAllarile After;
    /// <summary>
    /// 需要火焰能量
    /// </summary>
    public int power;
}
