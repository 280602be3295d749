/// <summary>
/// Sends share shareId for slaveId and, on success, records the share in the master data and
/// redraws the send page.
/// </summary>
public class RpcSendshare : RpcSendshareBase 
{

		private int slaveId;

		public RpcSendshare (int shareId, int slaveId) :
				base (shareId, slaveId)
		{
				this.slaveId = slaveId;
		}

		public override void resultHandler ()
		{
				base.resultHandler ();
				// Return code 1 removes the slave locally, refreshes the send popup and shows a
				// tip, then sets ret to 0 and returns before the error check.
				if (getInfoData.ret == 1) {
						Profile.Instance.RemoveSlaveById (slaveId);
						if (FriendMasterSendPop.instance) {
								FriendMasterSendPop.instance.refresh ();
						}
						PopUpUI.Show (Localization.Get ("friend_master_dis_tip"));
						ret = 0;
						return;
				}
				if (ShowErrMessage (getInfoData.ret, getInfoData.retmsg)) {
						return;
				}
				UIManager.Close<FriendMasterSendPop>();
				// Adding the share id to hasSendIds records it as sent.
				Profile.Instance.userMaster.hasSendIds.Add (sendData.shareId);
				if (FriendUI.instance) {
						FriendUI.instance.setMasterSendPage ();
				}
		}
}
