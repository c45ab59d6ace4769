/*
 * Sets the speed of the Move found on 人物_0 to Speed while a 人物-tagged collider is inside this
 * trigger, and to 5 when it leaves.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    public int Speed=3;
    public Move man;
    // Start is called before the first frame update
    void Start()
    {
        // The Move is looked up by object name once, so that object's speed changes whichever
        // 人物-tagged collider triggers.
        man = GameObject.Find("人物_0").GetComponent<Move>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("人物")) {
            man.Speed = Speed;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("人物"))
        {
            man.Speed = 5;
        }
    }
}
