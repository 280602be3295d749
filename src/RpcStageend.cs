/*
 * Reports a finished campaign stage and applies most of the result locally when the request is
 * built. The constructor creates the stage's profile record if it is missing, keeps the best star
 * count and counts the play. On a win, it either grants and removes an adventure or marks the
 * stage passed, unlocks the next stage on a first clear, grants the first award and updates
 * achievements. resultHandler later registers any adventure the server returned and grants the
 * returned props.
 */
using System.Collections.Generic;

public class RpcStageend : RpcStageendBase {
	
	public bool isWin;
	public UserStageData stage;

	public static UserItemData userProp;

	public RpcStageend(UserStageData stage,bool isWin, int gold, int exp, int spirit, int star, bool forceout = false) :
		base(stage.stageId, isWin ? 1 : 0, gold, exp, spirit, star, forceout ? 1 : 0)
	{
		this.isWin = isWin;
		this.stage = stage;
		lockScreen = false;

		UserStageData curStage = stage.GetInfo().GetProfile();
		// A first attempt has no profile record, so one is created and stored under the stage id.
		if (curStage == null)
		{
			curStage = new UserStageData();
			curStage.stageId = stage.stageId;
			Profile.Instance.userStage.Add(curStage.stageId, curStage);
		}

		// The old star count is kept so only the increase is counted; e.g. 1 star before and 3 now
		// give 2, and a lower result gives 0.
		int initStar = curStage.star;

		curStage.star = System.Math.Max(star, curStage.star);
		curStage.times++;
        curStage.lastTime = TimeUtil.GetNowInt();


		// Adventure stages skip the normal pass, unlock and achievement logic, even on a win.
		if (stage.adventureID > 0) {
						if (isWin) {
								Profile.Instance.getAward (Profile.Instance.GetAdventureById (stage.adventureID).GetAwardInfo ());
								AnotherActivityUI.RemoveAdventure (stage.adventureID);
						}
				} else if (isWin) {

            if (GuideManager.instance)
				GuideManager.instance.CheckSubSystemOpen(curStage.stageId);

			// pass is still 0 only on the first clear, so the next stage is flagged as newly
			// unlocked and selected only once.
			if (curStage.pass == 0) {
						StageInfoData nextStageData = curStage.GetInfo().GetNextStage ();
						if (nextStageData != null) {
								nextStageData.isNewUnlock = true;
								TollgateUI.curStageData = nextStageData;
								TollgateUI.curChapterData = null;
						}
				}

				curStage.pass = 1;
				// firstAwardIndex is 1-based, and this grant runs on every win, not only the
				// first.
				Profile.Instance.getAward (stage.GetAwards () [stage.firstAwardIndex - 1]);
				int curHerosJobNumber = Profile.Instance.GetCurFormation (BattleMode.STAGE).GetHerosJobNumber ();
                if(curStage.stageId!= UserStageDataBase.STAGE_FIRST_FIGHT)
					AchievementManager.Instance.UpdateAchievement(AchieveSubType.AchieveStar, UnityEngine.Mathf.Max(0,star - initStar), 0);
				AchievementManager.Instance.UpdateAchievement (AchieveSubType.DungonWithHero, curHerosJobNumber, stage.stageId);
				AchievementManager.Instance.UpdateAchievement (AchieveSubType.PassDungon, 1, stage.stageId);
		}
    }
	
	public override void resultHandler()
	{
		base.resultHandler();
		if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg)) {
			return;
		}

		// Advanture
		if(getInfoData.userAdventure != null){
			UserAdventureData adventure = Data.CreateObject<UserAdventureData>(getInfoData.userAdventure);
			adventure.fixedType = UserAdventureData.FixedType.other;
			
			adventure.isNew = true;
			
			Profile.Instance.userAdventureData.Add(adventure);
			AnotherActivityUI.newAdvenList.Add(adventure);
		}

        if (getInfoData.userItem!=null && getInfoData.userItem.Count>0)
        {
            List<UserItemData> tempUserAward = Data.CreateList<UserItemData>(getInfoData.userItem);
            Profile.Instance.getAward(tempUserAward);
			ChallengeSuccessUI.userProp = tempUserAward;
        }
    }
	
}
