/*
 * Item asset, made from the Books/Good menu, holding the Hp, Mp and Exp the item adds.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "new Good", menuName = "Books/Good")]
public class GoodAllarile : ScriptableObject
{
    public string name;
    public int id;
    public Sprite sprite;
    public int addHp;
    public int addMp;
    public int addExp;
}
