/*
 * Adds score, energy regeneration and challenge-cost rules to an arena record. AdjustScore must
 * run after isWin and winTimes are set for the fight; it saves the old score in preScore and puts
 * the gain in addScore. updateEnergy turns elapsed hours into energy and moves lastModify forward,
 * and getNextEnergyTime reads that timestamp.
 */
using UnityEngine;
using System;

public class UserArenaData : UserArenaDataBase
{
    public static readonly int ENERGY_INCREASE_INTERVAL = 3600; // 1小时，以秒为单位
    public static readonly int ENERGY_MAX = 20;
    public static readonly int SCORE_ADD = 20;
    public static readonly int WIN_TIMES_EXTRASCORE = 3;// 连胜3次额外加一点额外奖励分数机制

    /*
     * 页面前端分单独段设计
     */
    public int addScore;
    public int preScore = 0;
    public bool isWin = false;

    public void AdjustScore ()
    {
        preScore = score;
        if (isWin) 
        {
            if (winTimes >=  WIN_TIMES_EXTRASCORE)
            {
                // From the third straight win the gain rises by one per win, capped at WIN_STEAK +
                // SCORE_ADD; e.g. winTimes 5 gives 5 - 3 + 1 + 20 = 23.
                addScore = Math.Min(winTimes - WIN_TIMES_EXTRASCORE + 1  + SCORE_ADD, WIN_STEAK + SCORE_ADD);
                score += addScore;
            }
            else 
            {
                addScore = SCORE_ADD;
                score += SCORE_ADD;
            }
        }
        else
        {
            addScore = 0;
        }
    }

    /**
     * 体力随着时间的流逝会增加
     */
    public void updateEnergy ()
    {
        int nowTime = TimeUtil.GetNowInt();
        int interval = nowTime - lastModify;
        // Integer division drops the partial hour.
        int gain = interval / ENERGY_INCREASE_INTERVAL;
        if (energy + gain >= ENERGY_MAX )
        {
            gain = ENERGY_MAX - energy;
            // At the cap the clock restarts from now, so time spent full earns nothing.
            lastModify = nowTime;
        }
        else
        {
            // Advanced by whole intervals only, so leftover seconds still count toward the next
            // point; e.g. 2.5 hours adds 2 and moves lastModify by 7200.
            lastModify += gain * ENERGY_INCREASE_INTERVAL;
        }
        // A negative gain, when energy is already above the cap, leaves energy as it is.
        if (gain > 0)
        {
            energy += gain;
        }
    }

    public string getNextEnergyTime(){
        int nowTime = TimeUtil.GetNowInt();
        int interval = (lastModify+ENERGY_INCREASE_INTERVAL) - nowTime;
        interval = interval>0?interval:0;
        return TimeUtil.IntToTimeSpan(interval).ToString();
    }

    /*
     * 计算挑战的消耗
     */ 
    public int GetChallengCost()
    {
        int nPow;
        if (costNum >= 20)
        {
            // The cost doubles every ten challenges from 20 on and is capped at 50: costNum 25
            // gives 2^2 = 4, 35 gives 8, 60 gives 50; below 20 it is 2.
            nPow = (int)Math.Floor(costNum / 10.0);
        }
        else
        {
            nPow = 1;
        }
        return (int)Math.Min(Math.Pow(2, nPow),50);
    }

}
