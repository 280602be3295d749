/*
 * Ends a blood-mode battle. The constructor sends win and forceout as 1 or 0, and it updates the
 * local blood record and achievements at once, before any reply arrives. On a successful reply,
 * resultHandler replaces the enemy list with the one in the reply and clears the static instance.
 */
using UnityEngine;

public class RpcBloodend : RpcBloodendBase
{
    private bool isWin;
    /// <summary>
    /// Points at the request in flight. The constructor sets it, and only a successful reply clears
    /// it, so after an error reply it stays set.
    /// </summary>
    public static RpcBloodend instance;

    public RpcBloodend(bool win,bool forceout = false):base((win)?1:0,(forceout)?1:0)
    {
        isWin = win;
        lockScreen = false;
        instance = this;

         UserBloodData blood = Profile.Instance.userBlood;
        if(isWin)
        {
            blood.win++;
            blood.isBoxUpdate = true;
            // With win already at 2, this win makes it 3, so the achievement is updated with 3.
            if(blood.win > 2)
            {
                AchievementManager.Instance.UpdateAchievement(AchieveSubType.BooldWin, blood.win, 0);
            }
        }
        else
        {
            blood.lose++;    
            blood.isLose = true;
            if(blood.lose == 3 && blood.win == 0)
            {
                AchievementManager.Instance.UpdateAchievement(AchieveSubType.BooldFail, blood.win, blood.lose);
            }
        }

        // Both tests use equality, so the award flag is set only on the call where a count reaches
        // its limit.
        if(blood.win == UserBloodDataBase.WIN_MAX || blood.lose == UserBloodDataBase.LOSE_MAX)
        {
            blood.award = 1;
        }
    }

    public override void resultHandler ()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg) == true)
            return;
        instance = null;

        Profile.Instance.userEnemyInfo = Data.CreateList<UserEnemyInfoData>(getInfoData.userBloodEnemys);
        
       base.resultHandler();
    }
}
