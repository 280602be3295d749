/// <summary>
/// Assigns equipment to a hero, clears lockScreen for the request, and leaves the reply to the base
/// handler and error message.
/// </summary>
public class RpcSetequipbyheroid : RpcSetequipbyheroidBase {
	
	public RpcSetequipbyheroid(int heroId, string equipIdStr) : base(heroId, equipIdStr)
	{
		lockScreen = false;
	}
	
	public override void resultHandler()
	{
		base.resultHandler();
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
	}
	
}
