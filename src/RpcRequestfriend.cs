using System.Collections.Generic;

/// <summary>
/// Sends a friend request and reports the outcome by status. The limit codes and the already-friend
/// code each show a popup, a non-empty returned friend list replaces the local one, and otherwise a
/// sent tip is shown. After any successful reply, the target is dropped from the recommended list,
/// and an emptied list triggers a new recommendation request.
/// </summary>
public class RpcRequestfriend : RpcRequestfriendBase 
{

		private string friendName;
		private int requestId;

		public RpcRequestfriend (int friendId, string name) :
				base (friendId)
		{

				requestId = friendId;
				UnityEngine.Debug.Log ("send" + friendId);
				friendName = name;
		}

		public override void resultHandler ()
		{
				base.resultHandler ();
				if (ShowErrMessage (getInfoData.ret, getInfoData.retmsg)) {
						return;
				}
				if (getInfoData.status == UserFriendRequestDataBase.MESSAGE_MAX_NUM) {
						PopUpUI.Show (Localization.Get ("friendRequest_1"));
				} else if (getInfoData.status == UserFriendRequestDataBase.MESSAGE_MAX_REQUEST) {
						PopUpUI.Show (Localization.Get ("friendRequest_3"));
				} else if (getInfoData.status == UserFriendRequestDataBase.MESSAGE_ALREADY_FRIEND) {
						PopUpUI.Show (Localization.Get ("friendRequest_2"));
						Profile.Instance.userFriendData = Data.CreateList<UserFriendData> (getInfoData.userFriends);
				} else if (getInfoData.userFriends.Count != 0) {
						Profile.Instance.userFriendData = Data.CreateList<UserFriendData> (getInfoData.userFriends);
						PopUpUI.Show (Localization.Get ("friendUI_acceptRequest1"));
				} else {
					AwardTipsManager.instance.showTips(Localization.Get("friendUI_friendRequestSended"));
				}

				removeRecomandData ();

		}

		/// <summary>
		/// 移除对应的好友请求
		/// </summary>
		void removeRecomandData ()
		{
				// The id matched is the friend id given to the constructor, compared against each
				// recommendation's id.
				UserFriendRequestData requestData = getFriendRequest (requestId);
				if (requestData != null) {
						if (Profile.Instance.userRecommendFriendData.Contains (requestData))
								Profile.Instance.userRecommendFriendData.Remove (requestData);
						// Once the last recommendation is gone, RpcGetrecomfriend is started on
						// the shared coroutine runner; otherwise the remaining list is redrawn if
						// the friend UI is open.
						if (Profile.Instance.userRecommendFriendData.Count == 0) {
								CoroutineUtil.Instance.StartCoroutine (new RpcGetrecomfriend ().GetRequestEnum ());
						} else {
								if (FriendUI.instance) {
										FriendUI.instance.SetRecommendFriensListData (Profile.Instance.userRecommendFriendData);
								}
						}
				}
		}
	
		/// <summary>
		/// Linear search that returns the first recommendation with a matching id, or null when
		/// none matches.
		/// </summary>
		private UserFriendRequestData getFriendRequest (int id)
		{
				foreach (UserFriendRequestData data in Profile.Instance.userRecommendFriendData) {
						if (data.id == id) {
								return data;
						}
				}
				return null;
		}

}
