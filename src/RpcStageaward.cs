/// <summary>
/// Claims a stage's award. On success, it grants the award chosen by the server and an item built
/// from the cost data, then runs the base handler.
/// </summary>
public class RpcStageaward : RpcStageawardBase {

    public UserStageData stage;
	public CostInfoData cost;

	public RpcStageaward(UserStageData stage,CostInfoData cost) :
        base(stage.stageId)
    {
        this.stage = stage;
		this.cost=cost;
    }

    public override void resultHandler()
    {
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
        // awardIndex is 1-based, so a reply of 2 grants element 1 of the stage's award list.
        Profile.Instance.getAward(stage.GetAwards()[getInfoData.awardIndex - 1]);
		// The cost data is also granted as one item.
		Profile.Instance.getAward(UserItemData.CreateFrom(cost,1));

        base.resultHandler();
    }

}
