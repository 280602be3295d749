/// <summary>
/// Looks up a player by friend id and leaves the reply to the base handler and error message.
/// </summary>
public class RpcSearchfriend : RpcSearchfriendBase {
	
	public RpcSearchfriend(int friendId) :
		base(friendId)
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
