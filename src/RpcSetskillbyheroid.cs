public class RpcSetskillbyheroid : RpcSetskillbyheroidBase {
	
	public RpcSetskillbyheroid(int heroId, string skillIds) : base(heroId, skillIds)
	{
		lockScreen = false;
	}
	
	public override void resultHandler()
	{
		// Only base handling; the error check follows it.
		base.resultHandler();
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
	}
	
}
