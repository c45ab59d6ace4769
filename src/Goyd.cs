/*
 * Moves the man object to a fixed world position when this object's Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class Goyd : MonoBehaviour
{
    public GameObject man;
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(Go);
    }
    void Go()
    {
         man.transform.position = new Vector3(156,-103,0);
    }
}
