/*
 * Page for visiting another player, driven by the static profile that callers set before opening
 * it. Initialite records whether that player is already a friend, then shows their formation
 * through RefreshActor. SetFriendState chooses which friend buttons appear. The buttons cycle the
 * shown formation, open the hero panel, start fight preparation, or send friend, friendship and
 * delete requests as coroutines. While the player is a friend, Update swaps the friendship button
 * for a countdown until the friendship time reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendMainUI : BaseFriendMainUI, IPushPanel
{
	/// <summary>
	/// Set by callers such as VisitFriendUI before opening, and shared with FriendHeroInfoUI, which
	/// reads and sorts its hero list.
	/// </summary>
	public static Profile profile;

	public static FriendMainUI instance;

	public bool active = true;

	protected GameObject mTeam;

	private float mLastEnergyTime;

	private List<UserHeroData> heroList;

	public Vector3 achievePosition = new Vector3(-300f, -145f, 0f);

	private bool isFriend;

	protected override void Initialite()
	{
		base.Initialite();
		titleStr = Localization.Get("visit_title");
		instance = this;
		mTeam = ObjectUtil.Find("Team", base.transform).gameObject;
		isFriend = Profile.Instance.CheckIsFriend(profile.user.id);
		RefreshActor();
		SetFriendState();
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	protected override void ButtonClickHandler(GameObject go)
	{
		if (go == btnGroup.gameObject)
		{
			// Formation ids cycle 1, 2, 3 and back to 1, and this edits the visited profile's own
			// formationId.
			profile.user.formationId++;
			if (profile.user.formationId > 3)
			{
				profile.user.formationId = 1;
			}
			RefreshActor();
		}
		else if (go == btnFriendHero.gameObject)
		{
			UIManager.Open<FriendHeroInfoUI>();
		}
		else if (go == btnDeleteFriend.gameObject)
		{
			StartCoroutine(RequestDeleteFriend(profile.user.id));
		}
		else if (go == btnApply.gameObject)
		{
			ApplyFriendShip();
		}
		else if (go == btnFriendship.gameObject)
		{
			StartCoroutine(RequestFriendship(profile.user.id));
		}
		else if (go == btnFight.gameObject)
		{
			FightPrepareUI.isPackage = false;
			FightPrepareUI.playMode = BattleMode.COMBAT;
			UIManager.Open<FightPrepareUI>();
		}
	}

	private void ApplyFriendShip()
	{
		// Once the player's friend count reaches UserFriendDataBase.MAX_NUM, no request is sent
		// and a popup shows that limit instead.
		if (Profile.Instance.userFriendData.Count >= UserFriendDataBase.MAX_NUM)
		{
			UIManager.Open<PopUpUI>().SetPopUI(PopUpButtonsType.OK, string.Format(Localization.Get("friendUI_overFlow"), UserFriendDataBase.MAX_NUM), null, null, null, null);
		}
		else
		{
			StartCoroutine(RpcRequestFriend());
		}
	}

	private IEnumerator RpcRequestFriend()
	{
		RpcRequestfriend rpc = new RpcRequestfriend(profile.user.id, profile.user.name);
		UnityEngine.Debug.Log("RpcRequestFriend this.userID = " + profile.user.id);
		yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
	}

	private IEnumerator RequestFriendship(int friend_id)
	{
		RpcSendfriendship rpc = new RpcSendfriendship(friend_id.ToString(), false);
		yield return StartCoroutine(rpc.GetRequestEnum());
	}

	private IEnumerator RequestDeleteFriend(int friend_id)
	{
		RpcDeletefriend rpc = new RpcDeletefriend(friend_id.ToString());
		yield return StartCoroutine(rpc.GetRequestEnum());
	}

	public void RefreshActor()
	{
		// Nothing is refreshed when no profile has been set.
		if (profile == null)
		{
			return;
		}
		// The name gets an @ prefix only when Main.oldVersion is true.
		nameLabel.text = ((!Main.oldVersion) ? string.Empty : "@") + profile.user.name;
		Profile.SetVipLevelInfo(vipBkg, profile.user.vipLevel);
		level.SetTeamLevel(profile.user.godshipLevel);
		btnGroup.text = string.Format(Localization.Get("fightprepare_groupName"), profile.user.formationId);
		UserFormationData formationById = profile.GetFormationById(profile.user.formationId);
		// Friend buffs are computed before the models and fight power are taken from the
		// formation.
		formationById.CaluFriendBuffs();
		UIModelLoader.GroupChange(formationById, team);
		fightLabel.data = formationById.GetFightPower();
	}

	public void SetFriendState()
	{
		isFriend = Profile.Instance.CheckIsFriend(profile.user.id);
		btnApply.gameObject.SetActive(!isFriend);
		// The delete button also needs an id above 100.
		btnDeleteFriend.gameObject.SetActive(isFriend && profile.user.id > 100);
		btnFriendship.gameObject.SetActive(isFriend);
		btnApplyLim.gameObject.SetActive(isFriend);
	}

	private void Update()
	{
		if (isFriend)
		{
			int friendshipTime = Profile.Instance.GetFriendshipTime(profile.user.id);
			// A friendship time of 0 shows the send button; any other value shows the countdown
			// label in its place.
			btnApplyLim.gameObject.SetActive(friendshipTime != 0);
			btnFriendship.gameObject.SetActive(friendshipTime == 0);
			btnApplyLim.text = TimeUtil.FormatTime(friendshipTime);
		}
	}
}
