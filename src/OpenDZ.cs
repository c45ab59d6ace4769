/*
 * Activates j when a collider tagged 人物 enters this trigger.
 */
using UnityEngine;

public class OpenDZ : MonoBehaviour
{
    public GameObject j;
     void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("人物"))
        {
            j.SetActive(true);
        }
    }
}
