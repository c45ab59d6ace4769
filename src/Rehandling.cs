/*
 * Activates show when clicked; OnMouseDown needs a collider on this object.
 */
using UnityEngine;

public class Rehandling : MonoBehaviour
{
    public GameObject show;
    private void OnMouseDown()
    {
        show.SetActive(true);
    }
}
