/*
 * Holds an item's name, its id, and its Hp, Mp, Df and Exp bonus values.
 */
using UnityEngine;

public class Regular : MonoBehaviour
{
    [Header("基础设置")]
    public string name;
    public int id;
    public int AddHp;
    public int AddMp;
    public int AddDf;
    public int AddExp;


}
