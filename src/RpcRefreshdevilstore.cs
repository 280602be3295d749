/// <summary>
/// Requests a refresh of the store of the given type, keeps the type in curType, and leaves the
/// reply to the base handler and error message.
/// </summary>
public class RpcRefreshdevilstore : RpcRefreshdevilstoreBase {

	public int curType;

	public RpcRefreshdevilstore(int type) :
        base(type)
    {
		curType=type;

    }

    public override void resultHandler()
    {

        base.resultHandler();
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
    }

}
