/*
 * Serializable player snapshot: stats, position, CloseId, and the bag as three parallel lists
 * where index i of BagId, BagType and BagNum describes the same slot.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class SavePlayer
{
    public float x;
    public float y;
    public int MaxHp;
    public int Hp;
    public int MaxMp;
    public int Mp;
    public int MaxDf;
    public int Df;
    public int MaxExp;
    public int Exp;
    public int Lv;
    public int Dice;
    public int CloseId;
    public List<int> BagId=new List<int>();
    public List<int> BagType=new List<int>();
    public List<int> BagNum=new List<int>();
}
