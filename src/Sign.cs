/*
 * Shows the sign-in panel unless today's date is already recorded in Sign.txt under
 * persistentDataPath. A missing file is created empty and the panel is shown; an empty file or an
 * older date leaves the panel as it is. OnClick grants 5 Money, overwrites the file with today's
 * date and hides the panel.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Daily sign-in panel that stores the date of the last sign-in in Sign.txt.
/// </summary>
public class Sign : MonoBehaviour
{
    FileStream stream;
    private void Start()
    {
        //判断文件是否存在
        if(!System.IO.File.Exists(Application.persistentDataPath+ "/"+ "Sign.txt"))
        {
            //创建文件
            stream = new FileStream(Application.persistentDataPath + "/Sign.txt", FileMode.Create);
            //展示
            gameObject.SetActive(true);
            //关闭
            stream.Close();
        }
        else
        {
            // Dates are local-time strings compared exactly, so the panel returns after local
            // midnight.
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            print(day);
            string[] lines = System.IO.File.ReadAllLines(Application.persistentDataPath + "/Sign.txt");
            if(lines.Length > 0 && lines[0] == day)
            {
                gameObject.SetActive(false);
            }
        }
    }
    //页面消失
    public void OnClick()
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 5);
        //创建文件
        var fileStream = new FileStream(Application.persistentDataPath + "/Sign.txt", FileMode.Create);
        //写入天数
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(DateTime.Now.ToString("yyyy-MM-dd"));

        fileStream.Write(bytes, 0, bytes.Length);
        //关闭
        fileStream.Close();
        gameObject.SetActive(false);
    }
}
