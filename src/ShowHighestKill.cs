/*
 * Displays the stored best kill count, creating the Kill preference at 0 the first time so that
 * the label reads 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHighestKill : MonoBehaviour
{
    Text text;
    private void Start()
    {
        text = GetComponent<Text>();
        if (PlayerPrefs.HasKey("Kill"))
        {
            text.text = "最高击杀：" + PlayerPrefs.GetInt("Kill").ToString();
        }
        else
        {
            PlayerPrefs.SetInt("Kill", 0);
            text.text = "最高击杀：" + PlayerPrefs.GetInt("Kill");

        }
    }
}
