/*
 * Modal for picking a friend to fight alongside, listing a sorted copy of the player's friends.
 * Confirming the challenge first runs the bag limit check. On confirm, its callback stores the
 * selected friend, raises onBattleEvt and closes the modal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FriendsListUI : BaseFriendsListUI, IModal
{
	public static FriendsListUI instance;

	public UserFriendData nextFriend;

	public bool isOK;

	public int sortMode;

	public event Action<UserFriendData> onBattleEvt;

	protected override void Initialite()
	{
		// Set before base initialization and Refresh, so list rows can reach this panel through
		// the static instance.
		instance = this;
		base.Initialite();
		Refresh();
	}

	public void Refresh()
	{
		// The label names the mode the next click switches to: mode 0 sorts by star and shows the
		// level text.
		btnSortWithRank.text = Localization.Get((sortMode != 1) ? "btn_sort_level" : "btn_sort_star");
		List<UserFriendData> list = new List<UserFriendData>(Profile.Instance.userFriendData);
		list.Sort(SortFun);
		friendList.setData(list, true);
		noticeLabel.gameObject.SetActive(list.Count == 0);
	}

	/// <summary>
	/// The parameters are swapped, which gives descending results. Friends with cool time sort
	/// after those without. Mode 0 then sorts by star with level as the tie-break, and mode 1 uses
	/// the reverse keys. The first key's comparison is scaled by 1000, so it outweighs the second
	/// key's -1, 0 or 1.
	/// </summary>
	private int SortFun(UserFriendData v2, UserFriendData v1)
	{
		if (sortMode == 0)
		{
			if (v1.HasCoolTime() != v2.HasCoolTime())
			{
				return v2.HasCoolTime().CompareTo(v1.HasCoolTime());
			}
			return v1.GetStar().CompareTo(v2.GetStar()) * 1000 + v1.heroLevel.CompareTo(v2.heroLevel);
		}
		if (v1.HasCoolTime() != v2.HasCoolTime())
		{
			return v2.HasCoolTime().CompareTo(v1.HasCoolTime());
		}
		return v1.heroLevel.CompareTo(v2.heroLevel) * 1000 + v1.GetStar().CompareTo(v2.GetStar());
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (btnCancel.gameObject == gameObj)
		{
			UIManager.Close(this, true, true);
		}
		else if (btnChallenge.gameObject == gameObj)
		{
			Main.instance.StartCoroutine(Profile.Instance.CheckBagLimit(true, true, false, ExpandBagCallBack, 0));
		}
		else if (btnSortWithRank.gameObject == gameObj)
		{
			sortMode = (sortMode == 0) ? 1 : 0;
			Refresh();
		}
	}

	private void ExpandBagCallBack(GameObject go, bool confirm)
	{
		if (confirm)
		{
			nextFriend = friendList.curSelectedData as UserFriendData;
			isOK = true;
			if (this.onBattleEvt != null)
			{
				this.onBattleEvt(friendList.curSelectedData as UserFriendData);
			}
			UIManager.Close(this, true, true);
		}
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}
}
