/*
 * When a collider tagged 人物 enters this trigger and eventid is 0, it calls OnBtnClick("Game") on
 * the Goloding component of this object.
 */
using UnityEngine;

public class CollderEvent : MonoBehaviour
{
    public int eventid;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("人物") && eventid == 0)
        {
            GetComponent<Goloding>().OnBtnClick("Game");
        }
    }
}
