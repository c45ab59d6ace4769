/*
 * Ends the run when the player's Hp drops below 1. It clears the save flag and GameManager's read
 * flag, keeps the higher of Dice and the stored Kill record, adds half of Dice to Money, and loads
 * the Over scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Over : MonoBehaviour
{
    private 属性 SX;
    AudioSource Dice;
    void Start()
    {
        SX = GetComponent<属性>();
        Dice = GetComponent<AudioSource>();
    }

    void Update()
    {

        if (SX.Hp<1)
        {
            PlayerPrefs.SetInt("Save", 0);//清空存档
            GameObject.Find("GameManner").GetComponent<GameManager>().setRead(false);
            if (GetComponent<属性>().Dice > PlayerPrefs.GetInt("Kill"))
            {
                PlayerPrefs.SetInt("Kill", GetComponent<属性>().Dice);//最高记录
            }
            // Integer division: 7 kills add 3 coins.
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + GetComponent<属性>().Dice / 2);//转化成金币
            SceneManager.LoadScene("Over");//跳转结算页面
        }
    }
}
