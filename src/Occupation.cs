/*
 * Player class asset, made from Occupation/Player, holding base money, Lv, Hp, Df and Mp.
 * LvStepped is a list of SteppedType values saying which of Hp, Df or Mp to raise.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(fileName = "new Player", menuName = "Occupation/Player")]
public class Occupation : ScriptableObject
{
    [Header("基础设置")]
    public string name;
    public int money;
    public int Lv ;
    public int Hp;
    public int Df;
    public int Mp;

    [Header("等级设置")]
    public List<SteppedType> LvStepped;
    
    public enum SteppedType
    {
        AddHp,
        AddDf,
        AddMp
    }

}
