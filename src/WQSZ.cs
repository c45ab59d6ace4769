/*
 * Keeps one weapon instance as its child, matching id. When id differs from the last one built, it
 * destroys the children, instantiates WQlist[id], wires a ranged weapon to the parent's 属性, and
 * records id. ZQid starts at -1, so the first frame always builds.
 */
using System.Collections.Generic;
using UnityEngine;

public class WQSZ : MonoBehaviour
{
    public int id;
    public int MaxWQ;
    [Header("武器对象")]
    public List<GameObject> WQlist;
    private int ZQid = -1;
    // Update is called once per frame
    void Update()
    {
        if (ZQid != id)
        {//销毁自己的下级
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            GameObject a = Instantiate(WQlist[id], transform.position, transform.rotation);//生成
            if (a.GetComponent<武器>().武器类型 == 武器.WQLX.远战)
            {
                a.GetComponent<常规远程武器>().man = transform.parent.gameObject.GetComponent<属性>();
            }
            a.transform.SetParent(transform);
            ZQid = id;
        }

    }
}
