/*
 * Pet settings asset, made from Occupation/Pet: attack, move speed and follow interval. It also
 * holds alert range, hatred decay time, hatred range and the attack used beyond the alert range.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "New Pet", menuName = "Occupation/Pet")]
public class Pet: ScriptableObject
{
    [Header("基本属性")]
    public string Name;                 //名字
    public int Exocet;                  //攻击力
    public float MoveSpeeed;            //移动速度
    public float Follow;                //跟随间隔
    [Header("仇恨设置")]
    public int Rate;                    //警戒范围
    public float RateTime;              //仇恨值减少时间
    public float HatredSpeed;           //仇恨范围
    public int HatredExocet;            //超过警戒范围攻击力
}
