/*
 * Spawns waves of enemies under 敌人父对象. i starts at 61, so the first Update already spawns. After
 * that, a wave comes each time more than 60 s have built up and holds NowMouster enemies, after
 * which the count grows by 5 up to MaxMouster. time counts all elapsed seconds, and SaveObject
 * saves and restores it along with NowMouster.
 */
using UnityEngine;

public class 刷怪 : MonoBehaviour
{
    public GameObject Mouster;//正常怪
    public GameObject Parasite;//寄生怪
    public GameObject Sliem;//史莱姆
    [Header("范围设置")]
    public int MaxX = -10;public int MinX;
    public int MaxY = 10; public int MinY;
    [Header("密度设置")]
    public int MaxMouster;//怪最大
    public int MinMouster;//怪初始
    [Header("几率设置")]
    public int ParasiteNum;//寄生怪几率
    public int ParasiteNum1;//寄生怪几率
    [HideInInspector]
    public float time;
    [HideInInspector]
    public int NowMouster;
    private float i = 61;//刷怪时间
    public void Awake()
    {

        NowMouster = MinMouster;//初始化怪的数量
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (i > 60)
        {
            SG();//刷怪
            i = 0;//清空计时
            // Example: MinMouster 10 and MaxMouster 20 give waves of 10, 15, 20, 20 and so on.
            NowMouster += 5;//让刷怪数量极限加5
            if (NowMouster > MaxMouster)//判断是否大于最大值
            {
                NowMouster = MaxMouster;
            }
        }

        i += Time.deltaTime;//每过一秒加一
    }

    /// <summary>
    /// 刷怪方法
    /// </summary>
    private void SG()
    {
        for (int j = 0; j < NowMouster; j++)//用数量控制怪
        {
            GameObject thisMon;
            // Each roll is a fresh Range(0,100), and all three parasite branches spawn Parasite.
            // With ParasiteNum 10 and ParasiteNum1 20, the chance is 0.1 + 0.9×0.2 = 0.28. After
            // 600 s a third roll adds 0.9×0.8×0.2 = 0.144, giving 0.424.
            if (Random.Range(0, 100) < ParasiteNum)//寄生怪刷新几率
            {
                thisMon = Instantiate(Parasite, new Vector3(Random.Range(MaxX, MinX), Random.Range(MaxY, MinY), 0), transform.rotation);
            }
            else if (Random.Range(0, 100) < ParasiteNum1)
            {
                thisMon = Instantiate(Parasite, new Vector3(Random.Range(MaxX, MinX), Random.Range(MaxY, MinY), 0), transform.rotation);
            }
            else if(time >= 10 * 60 && Random.Range(0, 100) < ParasiteNum1)
            {
                thisMon = Instantiate(Parasite, new Vector3(Random.Range(MaxX, MinX), Random.Range(MaxY, MinY), 0), transform.rotation);
            }
            else
            {
                thisMon = Instantiate(Mouster, new Vector3(Random.Range(MaxX, MinX), Random.Range(MaxY, MinY), 0), transform.rotation);
            }
            thisMon.transform.SetParent(GameObject.Find("敌人父对象").transform);//确定敌人父物体位置
        }
    }
}
