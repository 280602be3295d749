/// <summary>
/// Requests entry to a timed dungeon stage. Once the server accepts, it spends the stage's energy,
/// updates the daily play count and then launches the fight scene or restarts it.
/// </summary>
public class RpcInststart : RpcInststartBase {

    private StageInfoData stageData;
    private UserStageData userStage;

    public RpcInststart(StageInfoData stageData) :
        base(stageData.id)
    {
        this.stageData = stageData;
    }

    public override void resultHandler()
    {
        base.resultHandler();
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
        Profile.Instance.user.AddEnergy(-stageData.energy);

        UserInstData instData = this.stageData.GetInstProfile();
        // The counter is reset when the last play was on a different day, so times counts plays
        // today; e.g. a last play yesterday with times 5 gives 1 after the increment.
        if(!TimeUtil.IsSameDay(instData.lastTime,TimeUtil.GetNowInt())){
            instData.times = 0;
        }
        instData.times++;
        userStage = new UserStageData();
        userStage.stageId = stageData.id;

        // If the fight scene is already showing this same stage, it is reinitialised in place
        // instead of starting a new fight coroutine.
        if(FightMain.Instance != null && stageData == FightMain.Instance.stageInfo.GetInfo()){
            AudioManager.instance.PlayClip("ui/startBattle");
            FightMain.Instance.stageInfo = userStage;
            FightMain.Instance.InitData();
        }else{
            Main.instance.StartCoroutine(FightMain.Begin(BattleMode.TIME, userStage,null));
        }
    }

}
