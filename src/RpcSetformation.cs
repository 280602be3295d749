/// <summary>
/// Saves a formation of three hero ids, each with a musou skill, for a battle mode.
/// </summary>
public class RpcSetformation : RpcSetformationBase {
	
	private BattleMode modeId = BattleMode.STAGE;
	public int mplayFormation;
	public RpcSetformation(BattleMode playId, int playFormation,string heroId_1, int musouSkill_1, string heroId_2, int musouSkill_2, string heroId_3, int musouSkill_3) :
		base((int)playId, playFormation, heroId_1, musouSkill_1, heroId_2, musouSkill_2, heroId_3, musouSkill_3)
	{
		this.modeId = playId;
		lockScreen = false;
		mplayFormation = playFormation;
		// The local default formation is set and the main actor refreshed as soon as the request
		// is built, before any reply, and an error reply does not undo it.
		Profile.Instance.SetDefaultformation(modeId, mplayFormation);

		if(MainUI.instance && MainUI.instance.active){
			MainUI.instance.RefreshActor();
		}
	}
	
	public override void resultHandler()
	{
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}

		base.resultHandler();
	}
}
