/*
 * Starts a blood-mode battle against enemyId with the given hero buffs. On a successful reply it
 * builds a profile from the returned opponent data and starts the fight coroutine on
 * Main.instance.
 */
using UnityEngine;

public class RpcBloodstart : RpcBloodstartBase
{
    public RpcBloodstart(int enemyId, string heroBuffs) :base(enemyId, heroBuffs)
    { }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg) == true)
            return;
        Profile FightProfile = Profile.CreateFriendProfile(getInfoData.userInfo, getInfoData.formation, getInfoData.hero, getInfoData.equip, getInfoData.skill);
        Main.instance.StartCoroutine(FightMain.Begin(BattleMode.BLOOD, FightProfile));
        base.resultHandler();
    }
}
