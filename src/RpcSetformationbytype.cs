/// <summary>
/// Selects formation formationId for the given type; the reply only passes through the base handler
/// and error message.
/// </summary>
public class RpcSetformationbytype : RpcSetformationbytypeBase {
	
	public RpcSetformationbytype(int type, int formationId) : base(type, formationId)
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
