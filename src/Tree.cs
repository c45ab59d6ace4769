/*
 * A harvestable object whose Hp other code lowers. Once Hp reaches 0, it either switches to the
 * NoExist sprite (when isHasAnim is set) or destroys itself. It then spawns num copies of the drop
 * prefab, each given bagData, and OnExit turns false so the drop happens only once.
 */
using UnityEngine;

public class Tree : MonoBehaviour
{
   

    [Header("属性设置")]
    public int Hp = 10;
    public int Df = 1;
    [Header("动画设置")]
    public Sprite YesExist;//有了
    public Sprite NoExist;//空了
    public bool isHasAnim=true;//是有动画
    [Header("掉落设置")]
    public GameObject tree;
    public BagData bagData;
    public int num=1;
    private bool OnExit = true;
    private void Start()
    {
       gameObject.GetComponent<SpriteRenderer>().sprite = YesExist;//初始化为长有树木的图片
    }

    // Update is called once per frame
    void Update()
    {
        if(OnExit &&Hp <= 0)
        {
            if (isHasAnim)//山坡上的有动画
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = NoExist;//改变图片
            }
            else//其他的为删除
            {
                Destroy(gameObject);//销毁
            }

            // Destroy is deferred to the end of the frame, so the drops still spawn after it is
            // called.
            for(int i = 0; i < num; i++)
            {
                //掉落
                GameObject T=Instantiate(tree, transform.position, transform.rotation);//掉落钻石
                T.GetComponent<LvRock>().bag = bagData;
            }
            OnExit = false;
        }
    }

 





}
