/*
 * One script serves both the open and the close button: isOpen, read only in Start, decides which
 * handler is attached. Open shows the bag, hides WQfather, stops movement and sends Suspend to
 * RGfather; Close undoes each of these steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenCloseBag : MonoBehaviour
{
    public BagData bagData;
    /// <summary>
    /// 背包
    /// </summary>
    public GameObject Bag;
    /// <summary>
    /// 英雄装备
    /// </summary>
    public GameObject RGfather;
    /// <summary>
    /// 武器装备
    /// </summary>
    public GameObject WQfather;
    public Move move;
    public bool isOpen;
    private void Start()
    {
        if (isOpen)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(Open);
        }
        else
        {
            gameObject.GetComponent<Button>().onClick.AddListener(Close);
        }
    }

    public void Open()
    {
        Bag.SetActive(true);
        print("发送消息：暂停");
        WQfather.SetActive(false);
        move.canMove = false;
        // By default, SendMessage logs an error if nothing on RGfather has a Suspend method.
        RGfather.SendMessage("Suspend");
    }
    public void Close()
    {
        print("发送消息：取消暂停");
        Bag.SetActive(false);
        WQfather.SetActive(true);
        move.canMove = true;
        RGfather.SendMessage("NoSuspend");
    }
}
