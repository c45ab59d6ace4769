/*
 * Holds a weapon's inspector settings, including its sound, type, cooldown, damage, energy cost
 * and optional attack sprite. The melee, ranged and bullet scripts read these values.
 */
using UnityEngine;
/// <summary>
/// 武器基类
/// </summary>
public class 武器 : MonoBehaviour
{
    [Header("武器基础设置")]
    public string 武器名称;
    public AudioClip audioClip;
    public enum WQLX
    {
        近战,远战
    }
    public WQLX 武器类型;
    public float CD;                                       //武器攻击间隔
    public int 武器伤害;
    public int 消耗能量;
    public int 暴击率;
    [Header("动画设置")]
    public bool hasAttackAnimation;
    public Sprite AttackAnimation;
}
