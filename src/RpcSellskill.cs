/// <summary>
/// Sells the skills named in the id string; the reply only goes through the base handler and error
/// message.
/// </summary>
public class RpcSellskill : RpcSellskillBase {
	
	public RpcSellskill(string skillIdStr) :
		base(skillIdStr)
	{

	}
	
	public override void resultHandler()
	{
		base.resultHandler();
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
	}
	
}
