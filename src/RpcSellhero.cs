/// <summary>
/// Sells heroes by id string, with no handling beyond the base handler and error message.
/// </summary>
public class RpcSellhero : RpcSellheroBase {
	
	public RpcSellhero(string heroId) :
		base(heroId)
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
