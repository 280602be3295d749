/*
 * Popup summarizing another player from the static profile: fight power, name, VIP and team level,
 * and the heroes of their first formation. Initialite sets the localized texts and assigns profile
 * as the popup's data. The buttons send a friend request, hand the profile to FriendMainUI for a
 * full visit, start a combat battle against it, or close the popup.
 */
using System.Collections;
using UnityEngine;

public class VisitFriendUI : BaseVisitFirend, IModal
{
	public static Profile profile;

	protected override void Initialite()
	{
		base.Initialite();
		btnAdd.text = Localization.Get("add_btn");
		btnVisit.text = Localization.Get("visit_btn");
		btnCombat.text = Localization.Get("combat_btn");
		btnBack.text = Localization.Get("cancel_btn");
		title.text = Localization.Get("visit_btn");
		alreadyText.text = Localization.Get("already_txt");
		base.data = profile;
	}

	protected override void ButtonClickHandler(GameObject go)
	{
		base.ButtonClickHandler(go);
		if (go == btnAdd.gameObject)
		{
			CoroutineUtil.Instance.StartCoroutine(RpcRequestFriend());
		}
		else if (go == btnVisit.gameObject)
		{
			UIManager.Close(this, true, true);
			FriendMainUI.profile = profile;
			UIManager.Open<FriendMainUI>();
		}
		else if (go == btnCombat.gameObject)
		{
			Main.instance.StartCoroutine(FightMain.Begin(BattleMode.COMBAT, profile));
		}
		else if (go == btnBack.gameObject)
		{
			UIManager.Close<VisitFriendUI>();
		}
	}

	private IEnumerator RpcRequestFriend()
	{
		RpcRequestfriend rpc = new RpcRequestfriend(profile.user.id, profile.user.name);
		yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
	}

	protected override void OnDataChange(object data)
	{
		// Also overwrites the static profile, so a non-Profile value sets it to null.
		profile = (data as Profile);
		if (profile != null)
		{
			bool flag = Profile.Instance.CheckIsFriend(profile.user.id);
			profile.userFormation[0].CaluFriendBuffs();
			fightLabel.data = profile.userFormation[0].GetFightPower();
			nameLabel.text = profile.user.name;
			vipLabel.text = profile.user.vipLevel.ToString();
			levelLabel.text = profile.user.godshipLevel.ToString();
			// Non-friends see the add button, and friends see the already-friend text instead.
			btnAdd.gameObject.SetActive(!flag);
			alreadyText.gameObject.SetActive(flag);
			heroList.setData(profile.userFormation[0].GetHeros(true));
		}
	}

	/// <summary>
	/// Only starts the RpcFriendinfo request; nothing here opens the popup or sets profile from the
	/// reply.
	/// </summary>
	public static void RequestFriendInfo(int playerId)
	{
		CoroutineUtil.Instance.StartCoroutine(RequestInfo(playerId));
	}

	private static IEnumerator RequestInfo(int friend_id)
	{
		RpcFriendinfo rpcFriendInfo = new RpcFriendinfo(friend_id);
		yield return CoroutineUtil.Instance.StartCoroutine(rpcFriendInfo.GetRequestEnum());
	}
}
