/*
 * Reports today's remaining boss attempts and gives back the full MAX_TIMES once lastModify falls
 * on an earlier day.
 */
using UnityEngine;

public class UserBossData : UserBossDataBase
{
    public int prevDamage;

    /**
     * 判断是否次数有效
     * 并返回次数
     */
    public int GetLeftTimes()
    {
        if (TimeUtil.IsSameDay(lastModify))
        {
            return MAX_TIMES - times;
        }
        else
        {
            return MAX_TIMES;
        }
    }
}
