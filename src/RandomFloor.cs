/*
 * Builds a w-by-h tile map at Start, one tile per world unit, and records the layout in map.
 * pointPos is the cursor: it starts at StartPos, advances one unit per column and moves up one row
 * after each row, so cell (i, j) lands at StartPos + (i, j). Only generate_plain runs from Start;
 * the swamp and magma generators move the same cursor.
 */
using UnityEngine;
public class RandomFloor : MonoBehaviour
{
    public Move man;
    [Header("地图设置")]
    /// <summary>
    /// 地图W
    /// </summary>
    public int w;
    /// <summary>
    /// 地图H
    /// </summary>
    public int h;
    [Header("地形设置")]
    /// <summary>
    /// 草地
    /// </summary>
    public GameObject grass;
    /// <summary>
    /// 石头
    /// </summary>
    public GameObject rock;
    /// <summary>
    /// 树
    /// </summary>
    public GameObject tree;
    /// <summary>
    /// 沼泽
    /// </summary>
    public GameObject swamp;
    /// <summary>
    /// 圣洁水
    /// </summary>
    public GameObject water;
    /// <summary>
    /// 岩浆
    /// </summary>
    public GameObject magma;
    /// <summary>
    /// 熔岩
    /// </summary>
    public GameObject lava;
    [Header("父对象设置")]
    /// <summary>
    /// 草地父对象
    /// </summary>
    public Transform father_grass;
    /// <summary>
    /// 石头父对象
    /// </summary>
    public Transform father_rock;
    /// <summary>
    /// 树父对象
    /// </summary>
    public Transform father_tree;
    /// <summary>
    /// 沼泽父对象
    /// </summary>
    public Transform father_swqmp;
    /// <summary>
    /// 圣洁水父对象
    /// </summary>
    public Transform father_water;
    /// <summary>
    /// 岩浆父对象
    /// </summary>
    public Transform father_magma;
    /// <summary>
    /// 熔岩父对象
    /// </summary>
    public Transform father_lava;
    [Header("坐标设置")]
    /// <summary>
    /// 初始位置
    /// </summary>
    public Vector2Int StartPos;
    /// <summary>
    /// 生成坐标
    /// </summary>
    private Vector2Int pointPos;
    private GameObject t;
    private GameObject g;
    private GameObject r;
    private GameObject s;
    private GameObject a;
    private GameObject m;
    private GameObject l;
    public BagData bagData;
    public SaveMap map;
    void Start()
    {
        map= new SaveMap();
        pointPos= StartPos;
        // layout_pos with (0, 0) returns StartPos, so this leaves pointPos unchanged.
        pointPos=layout_pos(new Vector2Int(0,0),w,h);
        generate_plain();
    }
    /// <summary>
    /// 生成草地
    /// </summary>
    private void generate_plain()
    {
        for (int j = 0; j < h; j++)
        {
            for (int i = 0; i < w;i++) 
            {
                // 5% of cells are rock (map code 1). The rest are grass, and 5% of those also get
                // a tree (code 2), about 4.75% of all cells. Plain grass is code 0.
                if (Random.Range(0, 100) < 5)
                {
                    r = Instantiate(rock,V2toV3(pointPos), transform.rotation);
                    r.transform.SetParent(father_rock);
                    // map.map is indexed [row, column], that is [j, i].
                    map.map[j, i] = 1;
                }
                else
                {
                    Instantiate(grass, V2toV3(pointPos), transform.rotation).transform.SetParent(father_grass);
                    if (Random.Range(0, 100) < 5)
                    {
                        t= Instantiate(tree, V2toV3(pointPos), transform.rotation);
                        t.transform.SetParent(father_tree);
                        // Each tree prefab needs a Tree component, which receives the shared
                        // bagData.
                        t.GetComponent<Tree>().bagData=bagData;
                        map.map[j, i] = 2;                    }
                    else
                    {
                        map.map[j, i] = 0;
                    }
                }
                pointPos.x += 1;
            }
            // Resetting x and raising y starts the next row: with StartPos (-5, -5) and w = 3, row
            // 0 covers x -5 to -3 at y -5, and row 1 covers the same x values at y -4.
            pointPos.x= StartPos.x;
            pointPos.y += 1;
        }
    }
    /// <summary>
    /// pointPos is not reset here, so after generate_plain this starts at StartPos.y + h, directly
    /// above the plain; it writes nothing to map.
    /// </summary>
    private void generate_swamp()
    {
        for (int j = 0; j < h; j++)
        {
            for (int i = 0; i < w; i++)
            {
                // 15% of cells get water and the rest get swamp.
                if (Random.Range(0, 100) < 15)
                {
                    s = Instantiate(water, V2toV3(pointPos), transform.rotation);
                    s.transform.SetParent(father_swqmp);
                }
                else
                {
                    a = Instantiate(swamp, V2toV3(pointPos), transform.rotation);
                    a.transform.SetParent(father_water);
                }
                pointPos.x += 1;
            }
            pointPos.x = StartPos.x;
            pointPos.y += 1;
        }
    }
    /// <summary>
    /// Like generate_swamp, this continues from the current cursor and leaves map untouched; 10% of
    /// cells are lava and the rest magma.
    /// </summary>
    private void generate_magma()
    {
        for (int j = 0; j < h; j++)
        {
            for (int i = 0; i < w; i++)
            {
                if (Random.Range(0, 100) < 10)
                {
                    l = Instantiate(lava, V2toV3(pointPos), transform.rotation);
                    l.transform.SetParent(father_lava);
                }
                else
                {
                    m = Instantiate(magma, V2toV3(pointPos), transform.rotation);
                    m.transform.SetParent(father_magma);
                }
                pointPos.x += 1;
            }
            pointPos.x = StartPos.x;
            pointPos.y += 1;
        }
    }
    /// <summary>
    /// 确定最终坐标函数
    /// </summary>
    /// <param name="vector2Int">每次循环地图的坐标</param>
    /// <param name="w">W是地图长</param>
    /// <param name="h">H地图宽</param>
    /// <returns></returns>
    private Vector2Int layout_pos(Vector2Int vector2Int, int w, int h)
    {
        // Offsets StartPos by whole blocks: with w = 20, (1, 0) gives StartPos.x + 20.
        return new Vector2Int(StartPos.x + w * vector2Int.x, StartPos.y + h * vector2Int.y);
    }
    /// <summary>
    /// 坐标转换器1
    /// </summary>
    /// <param name="V2"></param>
    /// <returns></returns>
    public  Vector3 V2toV3(Vector2Int V2)
    {
        // All tiles lie on the z = 0 plane.
        return new Vector3(V2.x,V2.y,0);
    }
}
