public class UserBloodData : UserBloodDataBase
{
    /// <summary>
    /// Values of award: 1 when the run has ended and its reward waits, 2 once it is claimed.
    /// </summary>
    public enum Award
    {
        HAVE = 1,
        GOT = 2,
    }

    /// <summary>
    /// GetEnables results: 0 nothing left today, 1 playable, 2 a new day.
    /// </summary>
    public enum Enable
    {
        NO = 0,
        YES = 1,
        NEW = 2,
    }

    /**
     * 选择的敌方血脉编号
     */
    public int selectEnemyId;

    /**
     * 是否达成宝箱条件(to drop box)
     */
    public bool isBoxUpdate = false;

    /**
     * 是否失败
     */
    public bool isLose = false;

    /**
     * 判断是否还有奖励
     */
    public bool IsHaveAward()
    {
        // Rewards wait only after the duel run ends by max wins or max losses and has not been
        // claimed.
        return ((win == WIN_MAX || lose == LOSE_MAX) && award == (int)Award.HAVE);
    }

    /*
     * 返回是否可以挑战
     */
    public int GetEnables()
    {
        // Today, play ends once the reward is claimed. A new day returns NEW, except for a player
        // who has never played (lastModify 0).
        if (TimeUtil.IsSameDay(lastModify))
        {
            if (award == (int)Award.GOT)
            {
                return (int)Enable.NO;
            }
            else
            {
                return (int)Enable.YES;
            }
        }
        else
        {
            if (lastModify == 0){
                return (int)Enable.YES;
            }
            else
            {
                return (int)Enable.NEW;
            }
        }
    }

}

public class UserBloodEnemyData : UserBloodEnemyDataBase
{

}
