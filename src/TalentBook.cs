using UnityEngine;

/// <summary>
/// 天赋图鉴
/// </summary>
[CreateAssetMenu(fileName = "new talent", menuName = "Occupation/talent")]
public class TalentBook : ScriptableObject
{
    /// <summary>
    /// 增加攻击力
    /// </summary>
    public int AddExocet;
    /// <summary>
    /// 增加生命
    /// </summary>
    public int AddHp;
    /// <summary>
    /// 增加防御
    /// </summary>
    public int AddDf;
    /// <summary>
    /// 增加魔法
    /// </summary>
    public int AddMp;
    /// <summary>
    /// 增加移速
    /// </summary>
    public float AddSpeed;

}
