/*
 * Loads the full player state into the Profile. Each Profile section is filled from the reply, and
 * whole lists and dictionaries are rebuilt. Derived equipment and hero values are then computed.
 * Achievements, collections, activities, mail counts and announcements are set up before base
 * handling. An error, or a reply without a user, stops before any Profile change; the missing-user
 * case shows a version error popup.
 */
using UnityEngine;

public class RpcGetinfo : RpcGetinfoBase
{
    public RpcGetinfo() :
        base()
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        // Checked before any SetData call, so a reply without a user leaves the Profile as it was.
        if (getInfoData.user == null)
        {
            Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("用户信息错误！", 0));
            return;
        }

        // The server time is set here and again after the hero loop, so code run in between
        // already uses it.
        TimeUtil.SetServiceTime(getInfoData.serverTime);

        Profile.Instance.user.SetData(getInfoData.user);
        Profile.Instance.ua.SetData(getInfoData.ua);
        Profile.Instance.module.SetData(getInfoData.module);
        Profile.Instance.userArena.SetData(getInfoData.userArena);
        Profile.Instance.userRefreshHero.SetData(getInfoData.userRefreshHero);
        Profile.Instance.userTower.SetData(getInfoData.userTower);
        Profile.Instance.userBoss.SetData(getInfoData.userBoss);
        Profile.Instance.boss.SetData(getInfoData.boss);
        Profile.Instance.userBlood.SetData(getInfoData.userBlood);
        Profile.Instance.userMystery.SetData(getInfoData.userMystery);
        // Without treasure data userTreasure becomes null, so later readers must check it; a later
        // reply with treasure data makes it again.
        if (getInfoData.treasure != null)
        {
            // An existing treasure object is reused and refilled; a new one is made only when none
            // exists.
            if (Profile.Instance.userTreasure == null)
                Profile.Instance.userTreasure = new UserTreasureData();
            Profile.Instance.userTreasure.SetData(getInfoData.treasure);
        }
        else
            Profile.Instance.userTreasure = null;

        Profile.Instance.single = getInfoData.single;
        // These fields are reassigned from the reply on every call, so earlier content does not
        // survive a reload.
        Profile.Instance.userEquip = Data.CreateList<UserEquipData>(getInfoData.userEquip);
        Profile.Instance.userFormation = Data.CreateList<UserFormationData>(getInfoData.userFormation);
        Profile.Instance.userHero = Data.CreateList<UserHeroData>(getInfoData.userHero);
        Profile.Instance.userSkill = Data.CreateList<UserSkillData>(getInfoData.userSkill);
        // Stages, limited goods and rush goods become dictionaries keyed by stageId or goodsId, so
        // lookups go by that id rather than list order.
        Profile.Instance.userStage = Data.ListToDic<UserStageData>(getInfoData.userStage, "stageId");
        Profile.Instance.userEnemyInfo = Data.CreateList<UserEnemyInfoData>(getInfoData.userEnemyInfo);
        Profile.Instance.userStoreLimitData = Data.ListToDic<UserLimitGoodsData>(getInfoData.userLimitGoods, "goodsId");
        Profile.Instance.userStoreRushData = Data.ListToDic<LimitGoodsData>(getInfoData.limitGoods, "goodsId");
        Profile.Instance.userMusou = Data.CreateList<UserMusouData>(getInfoData.userMusou);
        Profile.Instance.userItem = Data.CreateList<UserItemData>(getInfoData.userItem);
        Profile.Instance.userFriendData = Data.CreateList<UserFriendData>(getInfoData.userFriend);
        Profile.Instance.userFriendRequestData = Data.CreateList<UserFriendRequestData>(getInfoData.userFriendRequest);
        Profile.Instance.userAdventureData = Data.CreateList<UserAdventureData>(getInfoData.userAdventure);
        Profile.Instance.userInstData = Data.CreateList<UserInstData>(getInfoData.userInst);
        Profile.Instance.userMaster.SetData(getInfoData.userMaster);
        Profile.Instance.userSlave = Data.CreateList<UserSlaveData>(getInfoData.userSlave);
        Profile.Instance.userProp = Data.CreateList<UserItemData>(getInfoData.userProp);
        Profile.Instance.actConf = getInfoData.actConf;
        Profile.Instance.userDevilStore.SetData(getInfoData.userDevilStore);

        // Derived properties are computed only after all lists are loaded; heroes check level-ups
        // before their base properties.
        foreach (UserEquipData equipData in Profile.Instance.userEquip)
        {
            equipData.CalBaseProperty();
        }

        foreach (UserHeroData heroData in Profile.Instance.userHero)
        {
            heroData.CheckLevelup();
            heroData.CalBaseProperty();
        }
        TimeUtil.SetServiceTime(getInfoData.serverTime);
        AchievementManager.Instance.FormatAchieveInfo(getInfoData.userAchievementDay, getInfoData.userAchievementOther,
            getInfoData.userAchievementWeek);
        // The collection, config, activity and musou steps run after every list above has been
        // assigned.
        Profile.Instance.CalcAllNewNumInCollection();
        Profile.Instance.localConfig.loadConfigInfo();
		Profile.Instance.CalcAllActivityNum();
        Profile.Instance.GetActiveMusou(false);
        Profile.Instance.InitCollectionInfo();
        // Mail totals come straight from the reply here; RpcGetusermail later recounts them from
        // the mail list.
        Profile.Instance.allMailNum = getInfoData.userMailNum;
        Profile.Instance.allMailFSNum = getInfoData.userFSMailNum;
        StageInfoData.RefreshDisplayStars();
        AnnounceUI.DEBUGINFO(getInfoData.announ, getInfoData.loopAnnoun);
        // Role info is sent to the SDK only once the profile is filled, just before base handling.
        SDKCall.instance.setRoleInfo();
        base.resultHandler();
    }
}
