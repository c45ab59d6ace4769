/*
 * Asset listing WeaponAllrabri assets, made from the Books/WeaponBooks menu.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "new WeaponBooks", menuName = "Books/WeaponBooks")]
public class WeaponBooks : ScriptableObject
{
    public List<WeaponAllrabri> weapons;
}
