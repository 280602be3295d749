/// <summary>
/// Sends the login request with the two token strings and the server id, and after a successful
/// reply copies the returned c value onto the profile.
/// </summary>
public class RpcLogin : RpcLoginBase {//登录
	
	public RpcLogin(string klsso, string klperson, int serverID) :
		base(klsso, klperson, serverID)
	{
	}

	public override void resultHandler()
	{
		base.resultHandler();
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
		Profile.Instance.c = getInfoData.c;
	}
}
