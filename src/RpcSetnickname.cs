/// <summary>
/// Sets the user's nickname. On success, type 2 also deducts 100 cash locally, and the stored name
/// and the views are updated.
/// </summary>
public class RpcSetnickname : RpcSetnicknameBase {
    string mNickName;
	private int type = 1;
	public RpcSetnickname(string nickName, int _type = 1) :
		base(nickName)
	{
        mNickName = nickName;
		type = _type;
	}
	
	public override void resultHandler()
	{
			if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
				return;
			}
        if (getInfoData.status == -1)//-1： 不合法名字
        {
            UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("nickNameLengthAlert2"));
        }
        else
        {
				// Only type 2 deducts cash; the default type 1 changes nothing but the name.
				if(type == 2){
					Profile.Instance.user.cash -= 100; 
				}

            Profile.Instance.user.name = mNickName;
            if (MainUI.instance != null)
            {
                MainUI.instance.RefreshUserValues();
            }
            if(NickNameUI.instance!=null)
                NickNameUI.instance.setNickNameDone = true;
        }
		// This runs after both the invalid-name branch and the success branch, but not after an
		// error reply.
		base.resultHandler();
	}
	
}
