/*
 * One slave row in the send popup. It passes the slave to its child FriendRender for display, and
 * its send button asks for confirmation before sending the popup's selected share to that slave.
 */
using UnityEngine;

public class FriendMasterSendRender : UITemplate {
	
	public UITexture icon;	//图标
	
	public UILabel vipLabel;		//Vip标识
	public UILabel nameLabel;	//名字
	public UILabel levelLabel;	//等级
	public UILabel sumLabel;	//总共充值
	
	public UIZoomButton btnSend;			//发送按钮
	public UIEventListener btnListener;
    public FriendIcon friendIcon;

    public FriendRender friend;

	private UserSlaveData slaveData;
	
	protected override void Initialite ()
	{
		base.Initialite();

		
		btnSend = ObjectUtil.Find("BtnSend",transform).GetComponent<UIZoomButton>();
        friend = ObjectUtil.Find("Friend", transform).GetComponent<FriendRender>();

		btnListener = UIEventListener.Get( btnSend.gameObject  );			
		btnListener.onClick = this.ButtonClickHandler;
		
	}
	protected override void ButtonClickHandler (GameObject go)
	{
		base.ButtonClickHandler (go);
		if(go == this.btnSend.gameObject){
			PopUpUI pop = UIManager.Open<PopUpUI>();
			// The message is filled with the share name and the slave's name, and sendAward is
			// passed as the popup's answer callback.
			pop.SetPopUI(2,string.Format(Localization.Get("friend_master_send_alert"), FriendMasterSendPop.instance.sendShare.GetName(),slaveData.userName),null,null,sendAward, null);
		}
	}
	

	private void sendAward(GameObject o, bool b)
	{
		if (b)
		{
			// Only on a yes answer (b true) does the RpcSendshare request run, with the share id
			// from the open FriendMasterSendPop and this row's slave userId.
			CoroutineUtil.Instance.StartCoroutine(new RpcSendshare(FriendMasterSendPop.instance.sendShare.id, slaveData.userId).GetRequestEnum());
		}
	}
	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		slaveData = data as UserSlaveData;
        friend.data = slaveData;
	}

}
