/// <summary>
/// Starts a campaign stage, with a friend's hero as helper or without (null), or an adventure's
/// stage (adventureId &gt; 0). On success the battle begins.
/// </summary>
public class RpcStagestart : RpcStagestartBase
{
    private StageInfoData stageData;
    private UserFriendData friend;
    private int adventureId;

    public RpcStagestart(StageInfoData stageData) :
        this(stageData, null, 0)
    {
    }

    public RpcStagestart(StageInfoData stageData, UserFriendData friend, int adventureId) :
        base(stageData.id, friend == null ? 0 : friend.id, adventureId)
    {
        this.stageData = stageData;
        this.friend = friend;
        this.adventureId = adventureId;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        // Adventure stages start without the energy check (FightPrepareUI), so they cost none.
        if (adventureId == 0)
        {
            Profile.Instance.user.AddEnergy(-stageData.energy);
        }
        // The helper's cooldown (UserFriendData.USE_INTERVAL) starts now.
        if (friend != null)
        {
            friend.useTime = TimeUtil.GetNowInt();
        }
        UserStageData userStage = new UserStageData();
        userStage.stageId = stageData.id;
        userStage.adventureID = adventureId;
        base.resultHandler();
        Main.instance.StartCoroutine(FightMain.Begin(BattleMode.STAGE, userStage, friend));
    }
}
