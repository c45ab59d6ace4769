/*
 * Serializable 150×150 grid of tile codes for the generated map.
 */
using UnityEngine;
[System.Serializable]
public class SaveMap
{
    public int[,] map = new int[150,150];
}
