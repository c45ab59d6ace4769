/*
 * Weapon asset, made from Books/Weapon, with name, id, sprite, hurt and cd.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "new Weapon", menuName = "Books/Weapon")]
public class WeaponAllrabri : ScriptableObject
{
    public string name;
    public int id;
    public Sprite sprite;
    public int hurt;
    public float cd ;
}
