/*
 * Activates the assigned object when a collider tagged 人物 enters this trigger. That object is the
 * field named gameObject, which hides the inherited member of the same name.
 */
using UnityEngine;

public class OpenCasw : MonoBehaviour
{
    public GameObject gameObject;
    //角色进入时打开
     void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("人物"))
        {
            gameObject.SetActive(true);
        }
    }
}
