/*
 * Row in the friend picker that shows a friend's name, hero level, star count, hero name and head
 * icon, and lets the player select or deselect that friend in FriendsListUI's list. Component
 * references are found by path, and preFix puts them under FriendsInfo/ for layouts that nest
 * them. OK and Cancel swap with the selection state. While the friend's cool time is positive,
 * Update hides both buttons and shows a lock with the remaining time. The row needs
 * FriendsListUI.instance to be set before it initializes.
 */
using UnityEngine;

public class FriendListRender : UITemplate
{
	public UILoopDraggablePanel targetList;

	public UIZoomButton btnCancel;

	public FriendIcon head;

	public UILabel heroLevel;

	public UILabel heroName;

	public UIZoomButton btnOk;

	public UILabel levelCount;

	public UILabel playerInfo;

	public UILabel playerName;

	public UISprite lockSprite;

	public UILabel lockLabel;

	private float lastCoolDown;

	/// <summary>
	/// When true, every child path is looked up under FriendsInfo/, so it must be set before
	/// Initialite runs.
	/// </summary>
	public bool preFix;

	protected override void Initialite()
	{
		base.Initialite();
		if (preFix)
		{
			btnCancel = ObjectUtil.Find("FriendsInfo/BtnCancel", base.transform).GetComponent<UIZoomButton>();
			UIEventListener.Get(btnCancel.gameObject).onClick = ButtonClickHandler;
			head = ObjectUtil.Find("FriendsInfo/Head", base.transform).GetComponent<FriendIcon>();
			heroLevel = ObjectUtil.Find("FriendsInfo/HeroInfo/HeroLevel", base.transform).GetComponent<UILabel>();
			heroName = ObjectUtil.Find("FriendsInfo/HeroInfo/HeroName", base.transform).GetComponent<UILabel>();
			btnOk = ObjectUtil.Find("FriendsInfo/BtnOk", base.transform).GetComponent<UIZoomButton>();
			UIEventListener.Get(btnOk.gameObject).onClick = ButtonClickHandler;
			levelCount = ObjectUtil.Find("FriendsInfo/StarLevelInfo/LevelCount", base.transform).GetComponent<UILabel>();
			playerInfo = ObjectUtil.Find("FriendsInfo/PlayerInfo", base.transform).GetComponent<UILabel>();
			playerName = ObjectUtil.Find("FriendsInfo/PlayerName", base.transform).GetComponent<UILabel>();
			lockSprite = ObjectUtil.Find("FriendsInfo/Lock", base.transform).GetComponent<UISprite>();
			lockLabel = ObjectUtil.Find("FriendsInfo/Lock/LockLabel", base.transform).GetComponent<UILabel>();
		}
		else
		{
			btnCancel = ObjectUtil.Find("BtnCancel", base.transform).GetComponent<UIZoomButton>();
			UIEventListener.Get(btnCancel.gameObject).onClick = ButtonClickHandler;
			head = ObjectUtil.Find("Head", base.transform).GetComponent<FriendIcon>();
			heroLevel = ObjectUtil.Find("HeroInfo/HeroLevel", base.transform).GetComponent<UILabel>();
			heroName = ObjectUtil.Find("HeroInfo/HeroName", base.transform).GetComponent<UILabel>();
			btnOk = ObjectUtil.Find("BtnOk", base.transform).GetComponent<UIZoomButton>();
			UIEventListener.Get(btnOk.gameObject).onClick = ButtonClickHandler;
			levelCount = ObjectUtil.Find("StarLevelInfo/LevelCount", base.transform).GetComponent<UILabel>();
			playerInfo = ObjectUtil.Find("PlayerInfo", base.transform).GetComponent<UILabel>();
			playerName = ObjectUtil.Find("PlayerName", base.transform).GetComponent<UILabel>();
			lockSprite = ObjectUtil.Find("Lock", base.transform).GetComponent<UISprite>();
			lockLabel = ObjectUtil.Find("Lock/LockLabel", base.transform).GetComponent<UILabel>();
		}
		// Cancel starts hidden; OnSelectChange and Update show it later.
		btnCancel.gameObject.SetActive(false);
		// Reads FriendsListUI.instance, so the row must be created while that panel exists.
		targetList = FriendsListUI.instance.friendList;
	}

	protected override void OnSelectChange(bool selected)
	{
		base.OnSelectChange(selected);
		btnCancel.gameObject.SetActive(selected);
		btnOk.gameObject.SetActive(!selected);
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnOk.gameObject)
		{
			FriendsListUI.instance.friendList.setSelected(data);
		}
		else if (gameObj == btnCancel.gameObject)
		{
			FriendsListUI.instance.friendList.clearSelected();
		}
	}

	/// <summary>
	/// Runs every frame and is also called from OnDataChange. A positive cool time hides both
	/// buttons and shows the lock, with the time floored to an integer before formatting; for
	/// example, 65.7 becomes 65.
	/// </summary>
	private void Update()
	{
		UserFriendData userFriendData = data as UserFriendData;
		if (userFriendData != null)
		{
			float coolTime = userFriendData.GetCoolTime();
			if (coolTime > 0f)
			{
				btnCancel.gameObject.SetActive(false);
				btnOk.gameObject.SetActive(false);
				lockSprite.gameObject.SetActive(true);
				lockLabel.text = TimeUtil.IntToTimeSpan(Mathf.FloorToInt(coolTime)).ToString();
			}
			else
			{
				lockSprite.gameObject.SetActive(false);
				lockLabel.text = string.Empty;
				// Only on the first frame after a cool-down ends are the buttons restored from the
				// current selection; on other frames they are left to OnSelectChange.
				if (lastCoolDown > 0f)
				{
					btnCancel.gameObject.SetActive(selected);
					btnOk.gameObject.SetActive(!selected);
				}
			}
			// Stored so that the next frame can detect the cool-down ending.
			lastCoolDown = coolTime;
		}
	}

	/// <summary>
	/// Does not call the base handler, and expects a UserFriendData; any other type leaves the cast
	/// null.
	/// </summary>
	protected override void OnDataChange(object objData)
	{
		UserFriendData userFriendData = objData as UserFriendData;
		playerName.text = userFriendData.name;
		heroLevel.text = "LV" + userFriendData.heroLevel;
		// The hero id must exist in HeroInfoDataDictionary, and the star count and hero name come
		// from that static entry rather than from the friend data.
		HeroInfoData heroInfoData = StaticData.Instance.HeroInfoDataDictionary[userFriendData.heroId];
		levelCount.text = heroInfoData.star.ToString();
		heroName.text = heroInfoData.name;
		// Passes the same friend data to the head icon, which reads its ids when it is an IFriend.
		head.data = userFriendData;
		// Applies the lock state at once instead of waiting for the next frame.
		Update();
	}
}
