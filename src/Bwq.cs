/*
 * Holds three item prefabs and an integer chance for each, set in the Inspector.
 */
using UnityEngine;

public class Bwq : MonoBehaviour
{
    [Header("物品Obj")]
    public GameObject Xxp;//硒心吡默
    public GameObject Zxp;//竺心吡默
    public GameObject Dxp;//敌心吡默
    [Header("获得概率")]
    public int XxpGl = 70;
    public int ZxpGl = 50;
    public int DxpGl = 40;


}
