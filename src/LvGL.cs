/*
 * Turns experience into levels. On each frame with Exp at or above MaxExp, it raises Lv by one,
 * subtracts 100 from Exp, applies the reward listed for that level and refills the stat it raised.
 * MaxExp is set to 99999 on reaching level 10.
 */
using System.Collections.Generic;
using UnityEngine;

public class LvGL : MonoBehaviour
{
    public enum Reward { 增加生命上限, 增加能量上限, 增加防御上限};
    public 属性 sx;
    private int Lv ,MaxEp ,Exp ;
    [Header("奖励设置")]
    public List<Reward> rewards;

    private void Update()
    {
        if (sx.Exp>=sx.MaxExp)
        {
            sx.Lv++;
            sx.Exp-=100;
            // Reaching level 2 reads rewards[0], so the list needs one entry for each level
            // gained.
            switch (rewards[sx.Lv-2])
            {
                case Reward.增加生命上限:
                    sx.MaxHp ++ ;
                    sx.Hp =sx.MaxHp;
                    break;
                case Reward.增加能量上限:
                    sx.MaxMp +=50;
                    sx.Mp = sx.MaxMp;
                    break;
                case Reward.增加防御上限:
                    sx.MaxDf++;
                    sx.Df = sx.MaxDf;
                    break;

            }
            if (sx.Lv == 10)
            {
                 sx.MaxExp = 99999;
            }
        }
    }
}
