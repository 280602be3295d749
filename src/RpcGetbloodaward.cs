/*
 * Claims a blood award. The award list is granted after the blood state is updated, and one
 * ChallengeBlood achievement step is recorded.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetbloodaward : RpcGetbloodawardBase
{
    public RpcGetbloodaward(int id) : base(id)
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        List<UserItemData> userItemlist = Data.CreateList<UserItemData>(getInfoData.award);
        Profile profile = Profile.Instance;
        // A claim on the same day as lastModify sets award to 2. Otherwise the day's counters are
        // reset to zero, lastModify becomes now, and the enemy list is replaced from the reply.
        if (TimeUtil.IsSameDay(profile.userBlood.lastModify))
        {
            profile.userBlood.award = 2;
        }
        else
        {
            profile.userBlood.lastModify = TimeUtil.GetNowInt();
            profile.userBlood.award = 0;
            profile.userBlood.win = 0;
            profile.userBlood.fightNum = 0;
            profile.userBlood.lose = 0;
            profile.userEnemyInfo = Data.CreateList<UserEnemyInfoData>(getInfoData.userBloodEnemy);
        }

        profile.getAward(userItemlist);
        AchievementManager.Instance.UpdateAchievement(AchieveSubType.ChallengeBlood, 1, 0);
        base.resultHandler();
    }
}
