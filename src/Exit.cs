/*
 * Quits the application when this object's Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class Exit : MonoBehaviour
{
    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(Quit);
    }

    private void Quit()
    {
        Application.Quit();
    }
}
