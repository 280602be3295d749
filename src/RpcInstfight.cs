/*
 * Handles the server reply for a finished timed dungeon fight. The constructor sends the stage id,
 * the win flag as 1 or 0, score, exp, spirit and the forced-exit flag as 1 or 0. On an error reply
 * nothing is changed. On success, resultHandler grants the returned items, stamps the dungeon's
 * last-play time and marks it passed on a win, then runs the base handler before updating
 * achievements, registering any new adventure and granting extra props.
 */
using System.Collections.Generic;

public class RpcInstfight : RpcInstfightBase {


    public List<UserItemData> userItem;

    public UserItemData userProp;

    bool isWin;
    UserStageData stage;

    public RpcInstfight(UserStageData userStage, bool win, int score, int exp, int spirit, bool forceout = false) :
        base(userStage.stageId, win ? 1 : 0, score, exp, spirit, forceout ? 1 : 0)
    {
        this.isWin = win;
        this.stage = userStage;
    }

    public override void resultHandler()
    {
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
        userItem = Data.CreateList<UserItemData>(getInfoData.userItem);
        Profile.Instance.getAward(userItem);

        // The dungeon's last-play time is stamped even on a loss; only pass depends on the win.
        UserInstData instProfile = this.stage.GetInfo().GetInstProfile();
        instProfile.lastTime = TimeUtil.GetNowInt();
        if(isWin){
            instProfile.pass = 1;
        }
        base.resultHandler();

        // The hero-job achievement counts only wins, while the limited-dungeon one below counts
        // every successful reply.
        if (isWin) {
            int curHerosJobNumber = Profile.Instance.GetCurFormation (BattleMode.TIME).GetHerosJobNumber ();

            AchievementManager.Instance.UpdateAchievement (AchieveSubType.DungonWithHero, curHerosJobNumber, stage.stageId);
        }

        // 限时活动  通关
        AchievementManager.Instance.UpdateAchievement (AchieveSubType.LimitDungen,1,0);

		// Advanture
		if(getInfoData.userAdventure != null){
			UserAdventureData adventure = Data.CreateObject<UserAdventureData>(getInfoData.userAdventure);
			adventure.fixedType = UserAdventureData.FixedType.other;
			
			adventure.isNew = true;
			
			Profile.Instance.userAdventureData.Add(adventure);
			AnotherActivityUI.newAdvenList.Add(adventure);
		}

        // Extra props are granted and also handed to ChallengeSuccessUI for display.
        if (getInfoData.userProp != null && getInfoData.userProp.Count>0)
        {
            List<UserItemData> tempUserAward = Data.CreateList<UserItemData>(getInfoData.userProp);
            Profile.Instance.getAward(tempUserAward);
            ChallengeSuccessUI.userProp = tempUserAward;
        }
    }

}
