/*
 * Holds the player's stats as public fields that other scripts change directly, and mirrors them
 * into the UI every frame. HP, defence, energy and experience go into sliders with a value / max
 * label, experience also into a second slider without a label, and level and kill count into
 * texts.
 */
using UnityEngine;
using UnityEngine.UI;
public class 属性 : MonoBehaviour
{
    [Header("UI设置")] 
    public Slider HpSlider ;
    public Slider DfSlider;
    public Slider MpSlider;
    public Slider LvSlider;
    public Slider LvPLayerSlider;
    public Text HpText;
    public Text DfText;
    public Text MpText;
    public Text LvText;
    public Text ExpText;
    public Text LvPlayer;
    public Text DiceText;
    [Header("数值设置")]
    public int MaxHp;
    public int Hp;

    public int MaxDf;
    public int Df;

    public int MaxMp;
    public int Mp;

    public int Lv;//等级
    public int MaxExp;//升级经验
    public int Exp;//经验

    public int Dice;
    private void Update()
    {
        SetValue(HpSlider, HpText, MaxHp, Hp);
        SetValue(DfSlider, DfText, MaxDf, Df);
        SetValue(MpSlider, MpText, MaxMp, Mp);
        SetValue(LvSlider,ExpText, MaxExp, Exp);
        SetValue(LvPLayerSlider, null,MaxExp, Exp);
        LvText.text = $"Lv.{Lv}";
        LvPlayer.text = $"Lv.{Lv}";
        DiceText.text = "击杀：" + Dice.ToString();
    }

    /// <summary>
    /// A null label only skips the text: max 10 and value 7 give a slider with maxValue 10 set to 7
    /// and the text 7 / 10.
    /// </summary>
    public void SetValue(Slider slider,Text StrValue, int max,int value)
    {
        slider.maxValue = max;
        slider.value = value;
        if (StrValue!=null)
        {
           StrValue.text = value+ " / " +max;
        }
        
    }
}
