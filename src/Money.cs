/*
 * Creates the Money preference at 0 if it is missing, then shows it as "X" plus the amount, reread
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour
{
    void Start()
    {
        if (!PlayerPrefs.HasKey("Money"))
        {
            PlayerPrefs.SetInt("Money", 0);  
        }
    }
    void Update()
    {
        GetComponent<Text>().text = "X" + PlayerPrefs.GetInt("Money");
    }
}
