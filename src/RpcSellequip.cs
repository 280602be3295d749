/// <summary>
/// Sells the equipment named in the id string; the reply only goes through the base handler and
/// error message.
/// </summary>
public class RpcSellequip : RpcSellequipBase {
	
	public RpcSellequip(string equipIdStr) :
		base(equipIdStr)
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
