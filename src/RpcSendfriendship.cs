/// <summary>
/// Sends friendship to the friends in a comma-separated id string. Unless the server answers that
/// they are not friends, each id gets its friendship time set and a tip is shown. With that status,
/// each id is removed from the friend list instead. The friend list view is refreshed either way.
/// </summary>
public class RpcSendfriendship : RpcSendfriendshipBase 
{
		private bool isUIFriend;
		private string friendIds;

		public RpcSendfriendship (string friendIds, bool isFriendUI = false) :
				base (friendIds)
		{
				this.friendIds = friendIds;
				this.isUIFriend = isFriendUI;
		}

		public override void resultHandler ()
		{
				base.resultHandler ();
				if (ShowErrMessage (getInfoData.ret, getInfoData.retmsg)) {
						return;
				}
				// Each part goes through int.Parse, so the string must hold plain integers
				// separated by commas.
				string[] tempFriendIds = friendIds.Split (',');
				if (getInfoData.status != UserFriendDataBase.ERR_NOT_FRIEND) {
						foreach (string tempFriend in tempFriendIds) {
								Profile.Instance.SetFriendshipTime (int.Parse (tempFriend));
						}
						if (FriendMainUI.instance) {
								FriendMainUI.instance.SetFriendState ();
						}
			AwardTipsManager.instance.showTips(Localization.Get("alertFriendShip"));
				} else if (getInfoData.status == UserFriendDataBase.ERR_NOT_FRIEND) {

						foreach (string tempFriend in tempFriendIds) {
								Profile.Instance.RemoveFriendById (int.Parse (tempFriend));
						}
						PopUpUI.Show (Localization.Get ("friend_delAlert"));
				}
				if (FriendUI.instance) {
						FriendUI.instance.SetFriensListData ();
				}
		}
}
