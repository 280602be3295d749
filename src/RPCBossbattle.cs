/*
 * Reports boss damage. The constructor updates the local boss record before any reply; for
 * example, a score of 1000 plus damage of 250 gives 1250.
 */
using UnityEngine;

public class RpcBossbattle : RpcBossbattleBase
{
    public RpcBossbattle(int damage,bool forceout = false)
        : base(damage, (forceout)?1:0)
    { 
        lockScreen = false;
        Profile.Instance.userBoss.totalTimes++;
        Profile.Instance.userBoss.lastModify = TimeUtil.GetNowInt();
        Profile.Instance.userBoss.times++;
        Profile.Instance.userBoss.prevDamage = damage;
        Profile.Instance.userBoss.score += damage;
        Profile.Instance.user.badge++;
    }

    public override void resultHandler()
    {
        // This runs before the error check, so it runs even when the reply reports an error.
        base.resultHandler();
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg) == true)
            return;
    }
   
}
