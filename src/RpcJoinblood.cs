/// <summary>
/// Joins the blood mode and, on success, records the current time as the blood data's last change
/// before the base handler runs.
/// </summary>
public class RpcJoinblood : RpcJoinbloodBase {
	
	public RpcJoinblood() :
		base()
	{
	}
	
	public override void resultHandler()
	{
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
		Profile.Instance.userBlood.lastModify = TimeUtil.GetNowInt();
		base.resultHandler();
	}
	
}
