using System.Collections.Generic;

/// <summary>
/// Answers a pending friend request with a status, where 1 accepts and 0 refuses, and updates the
/// friend lists from the reply. On acceptance, the new friend is added; failing that, a returned
/// friend list replaces the local one, or a popup reports that there was no room. Every successful
/// reply ends by removing the request and refreshing the list view.
/// </summary>
public class RpcRequestapply : RpcRequestapplyBase 
{

		private UserFriendRequestData request;
		private int nFlag;

		public RpcRequestapply (UserFriendRequestData request, int status) :
				base (request.id, status)
		{
				this.request = request;
				nFlag = status;
		}

		public override void resultHandler ()
		{
				base.resultHandler ();
				if (ShowErrMessage (getInfoData.ret, getInfoData.retmsg)) {
						return;
				}
				if (nFlag == 1) {
						if (getInfoData.userFriend != null) {
								Profile.Instance.userFriendData.Add (Data.CreateObject<UserFriendData> (getInfoData.userFriend));
								AwardTipsManager.instance.showTips (string.Format (Localization.Get ("friendUI_acceptRequest"), request.GetName ()));
						} else if((getInfoData.userFriends.Count>0)){
								//全满，没有同意
								Profile.Instance.userFriendData = Data.CreateList<UserFriendData> (getInfoData.userFriends);
								PopUpUI.Show (Localization.Get ("friendUI_acceptRequest1"));
						} else {
								//朋友请求已经满了
								PopUpUI.Show (Localization.Get ("friendUI_acceptRequest2"));
						}
				}
				if (nFlag == 0) {
						AwardTipsManager.instance.showTips (string.Format (Localization.Get ("friendUI_refuseRequest"), request.GetName ()));
				}
				// This runs for either status, so the request leaves the pending list after an
				// accept or a refusal.
				removeFriend ();

		}

		/// <summary>
		/// 移除对应的好友
		/// </summary>
		void removeFriend ()
		{
				UserFriendRequestData requestData = request;

			if(Profile.Instance.userFriendRequestData.Contains(requestData))
				Profile.Instance.userFriendRequestData.Remove (requestData);

				if (FriendUI.instance) {
						FriendUI.instance.SetMeetFriensListData ();
				}
		}

}
