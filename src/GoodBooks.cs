/*
 * Asset listing GoodAllarile item assets, made from the Books/GoodBook menu.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "new GoodBook", menuName = "Books/GoodBook")]
public class GoodBooks : ScriptableObject
{
    public List<GoodAllarile> goodAllariles;
}
