using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Links a talent asset, its id and its description text.
/// </summary>
public class TalentButton : MonoBehaviour
{
    /// <summary>
    /// 天赋数据
    /// </summary>
    public TalentBook talent;
    /// <summary>
    /// 天赋ID
    /// </summary>
    public int id;
    /// <summary>
    /// 天赋描述
    /// </summary>
    public Text content;
}
