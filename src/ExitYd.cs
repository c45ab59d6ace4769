/*
 * Moves any collider tagged 人物 that enters this trigger to the world origin.
 */
using UnityEngine;

public class ExitYd : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("人物"))
        {
            collision.transform.position = new Vector3(0, 0, 0);
        }
    }
}
