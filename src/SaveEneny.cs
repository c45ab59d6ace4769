/*
 * Serializable snapshot of the spawner clock, the enemy count and rows of enemy x/y positions.
 */
using UnityEngine;

[System.Serializable]
public class SaveEneny
{
    public float time;
    public int enemyNum;
    public float[,] enemyData = new float[200, 2];

}
