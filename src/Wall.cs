/*
 * Each frame colours the fill by WallHp band: 80 and up, 50–79, 30–49, and below 30. At 0 or less
 * it destroys only this component, so the GameObject stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wall : MonoBehaviour
{
    public int WallHp;
    public Slider HpSlider;
    public Image fill;
    [Header("颜色设置")]
    public Color To80for100;
    public Color To50for80;
    public Color To30for50;
    public Color To0for30;

    private void Update()
    {
        if (WallHp <= 0 )
        {
            Destroy(this);
        }
        else
        {
            // For example, WallHp 65 falls in the 50–79 band and gets To50for80.
            if (WallHp>=80)
                fill.color = To80for100;
            else if (WallHp < 80 && WallHp >= 50)
                fill.color = To50for80;
            else if (WallHp < 50 && WallHp >= 30) 
                fill.color =To30for50;
            else
                fill.color = To0for30;
        }
    }

}
