	/*
	 * A panel that lists the player's timed adventures together with fixed entries: energy
	 * recovery always, and a skill chest while it can still be bought. Choosing an entry destroys
	 * the previous content and adds a prefab picked by fixed kind or static type. Static fields
	 * are shared with the entry buttons and the trigger window and outlive the panel: the
	 * instance, the chosen id, the built list and newAdvenList. The flow is InitUI, then
	 * RefreshList, then ChooseUI. Each choice prunes expired adventures, which rebuilds the list
	 * and chooses the entry sorted above the current one.
	 */
	using System;
	using System.Collections.Generic;
	using UnityEngine;

public class AnotherActivityUI : BaseAnotherActivityUI, IPushPanel
{
	/// <summary>
	/// Set in Initialite and cleared in Terminate. Entry buttons check it to tell whether the panel
	/// is open.
	/// </summary>
	public static AnotherActivityUI instance;
	/// <summary>
	/// The id shown in detail. Initialite reopens it, and Terminate resets it to 0, which is the
	/// energy entry's id.
	/// </summary>
	public static int curr_adventure_uid = 0;
	/// <summary>
	/// It is static, so GetLastAdventureUID can still read the last built list after the panel
	/// closes.
	/// </summary>
	private static List<UserAdventureData> adventureInfoList = new List<UserAdventureData>();
	private ChosenGlow glow;
		
	public int count = 1;
	
	/// <summary>
	/// Set to the entry count after each refresh that finds entries.
	/// </summary>
	public static int max_button_count = 0;
	
	private List<UserAdventureData> fixedAdventureInfoList = new List<UserAdventureData>();	
	
	/// <summary>
	/// Read by index by the trigger window and by GetAdventureTriggerText.
	/// </summary>
	public static List<UserAdventureData> newAdvenList = new List<UserAdventureData>();
	
	public UserAdventureData currAdinfo;
	/// <summary>
	/// Assigned only when a non-fixed entry is chosen, so it can still hold an earlier adventure
	/// while a fixed entry is shown.
	/// </summary>
	public AdventureInfoData currAdData;
	
	private List<InstTimeInfoData> instTimeList;
	
	/// <summary>
	/// The content prefab instance for the shown entry. SwitchUI destroys it before the next one is
	/// added.
	/// </summary>
	private GameObject addedContent;
	
	protected override void Initialite()
	{
		base.Initialite();
		
		instance = this;
		titleStr = Localization.Get("systemTitle_3");
		
		glow = ObjectUtil.Find("ElementList/Glow", transform).GetComponent<ChosenGlow>();
		glow.targetList = elementList;
		// Reopens the last chosen adventure, or the energy entry on a fresh start.
		InitUI(curr_adventure_uid);
	}
	
	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
		curr_adventure_uid = 0;
	}
	
	protected override void ButtonClickHandler (GameObject go)
	{
		base.ButtonClickHandler (go);
		
		if (go == btnDes.gameObject)
		{
			OpenHelpWindow();
		}
	}
	
	//for init
	private void InitUI(int id = 0)
	{
		// true means the list was empty and a popup is closing the panel, so nothing is chosen.
		if (RefreshList(id)) return;
		ChooseUI(id);
	}
	
	public bool RefreshList(int id)
	{
		// The list is rebuilt from scratch. Fixed entries come first, then every profile adventure
		// with time left, except TYPE_2 entries that CheckGetEXPInstantWrong rejects.
		adventureInfoList.Clear();
		
		adventureInfoList.AddRange(AddFixedItems());
		foreach (UserAdventureData uainfo in Profile.Instance.userAdventureData)
		{
			if (uainfo.GetLeftTime() > 0)
			{
				if (CheckGetEXPInstantWrong(uainfo)) continue;
				adventureInfoList.Add(uainfo);
			}
		}
		
		// Sorting comes before setData, so the list shows the sorted order.
		SortAdventureList(adventureInfoList);
		
		elementList.setData(adventureInfoList, true);
		
		if (CheckAdventureEmpty(adventureInfoList.Count)) return true;				
		// An id that is not in the list passes null to setSelected.
		elementList.setSelected(GetUserAdventureDataById(id));
		max_button_count = adventureInfoList.Count;
		
		return false;
	}
	//choose an adventure for detail view
	public void ChooseUI(int id)
	{
		// The old content is destroyed before curr_adventure_uid and currAdinfo change.
		SwitchUI();
		curr_adventure_uid = id;
		currAdinfo = GetUserAdventureDataById(id);
		btnDes.gameObject.SetActive(true);
		
		// Each fixed kind adds its own prefab and then calls updateData on that UI's static
		// instance straight after AddChild.
		if (currAdinfo.fixedType == UserAdventureData.FixedType.mysteryStore)
		{
			addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/MysteryStoreUI") as GameObject);	
			MysteryStoreUI.instance.updateData();
		}
		else if (currAdinfo.fixedType == UserAdventureData.FixedType.dailySign)
		{
			addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/SignInUI") as GameObject);		
			SignInUI.instance.updateData();
		}
		else if (currAdinfo.fixedType == UserAdventureData.FixedType.recEnergy)
		{
			addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/RecEnergyUI") as GameObject);		
			RecEnergyUI.instance.updateData();
			// The energy entry has no help text, so its help button is hidden. Every other branch
			// keeps it shown from the line above.
			btnDes.gameObject.SetActive(false);
		}
		else if (currAdinfo.fixedType == UserAdventureData.FixedType.skillChest)
		{
			addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/SkillChestUI") as GameObject);		
			SkillChestUI.instance.updateData();
		}
		else
		{
			// Other entries choose a prefab by static type. TYPE_4, TYPE_5 and the god-bless range
			// refresh their component with this entry instead of going through a static instance.
			currAdData = StaticData.Instance.AdventureInfoDataDictionary[currAdinfo.adventureId];
			titleName.text = currAdinfo.GetInfo().name;
			if (currAdData.type == AdventureInfoDataBase.TYPE_1)
			{
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/TrainHeroQiyuUI") as GameObject);		
				TrainHeroQiyuUI.instance.updateData();
			}
			else if (currAdData.type == AdventureInfoDataBase.TYPE_2)
			{
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/GetEXPInstantUI") as GameObject);
				GetEXPInstantUI.instance.updateData();
			}
			else if (currAdData.type == AdventureInfoDataBase.TYPE_3)
			{
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/BargainGoodsUI") as GameObject);
				BargainGoodsUI.instance.updateData();
			}
			else if (currAdData.type == AdventureInfoDataBase.TYPE_4)
			{
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/FriendBossUI") as GameObject);
				addedContent.GetComponent<FriendBossUI>().refresh(currAdinfo);
			}
			else if (currAdData.type == AdventureInfoDataBase.TYPE_5)
			{
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/BossTreasureUI") as GameObject);
				addedContent.GetComponent<BossTreasureUI>().refresh(currAdinfo);
			}
			else if (currAdData.type >= AdventureInfoDataBase.TYPE_6 && currAdData.type <= AdventureInfoDataBase.TYPE_15 && currAdData.type != AdventureInfoDataBase.TYPE_9)
			{           
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/GodBlessHardworkerUI") as GameObject);
				addedContent.GetComponent<GodBlessHardworkerUI>().refresh(currAdinfo);
			}
			else if (currAdData.type == AdventureInfoDataBase.TYPE_9)
			{
				addedContent = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/FreeRecruitUI") as GameObject);		
				FreeRecruitUI.instance.updateData();
			}
		}
		
		if (currAdinfo.isNew)
		{
			currAdinfo.isNew = false;
		}
		
		// This runs on every choice, so expired entries are pruned whenever the player switches.
		// Pruning removes them from the profile, rebuilds the list and chooses again.
		CheckAdventureLimitTime();
	}
	
	private void SwitchUI()
	{
		if (addedContent != null) DestroyImmediate(addedContent);
	}
	
	private void CheckAdventureLimitTime()
	{
		int time;
		List<int> deleteIds = new List<int>();
		for (int i = 0; i < adventureInfoList.Count; i++)
		{
			// Entries with adventureId or id 0, the energy entry among them, are skipped as having
			// no time limit.
			if (adventureInfoList[i].adventureId == 0 || adventureInfoList[i].id == 0) continue;
			time = adventureInfoList[i].GetLeftTime();
			
			if (time <= 0)
			{
				deleteIds.Add(adventureInfoList[i].id);
			}
		}
		
		if (deleteIds.Count != 0) 
		{
			// Every expired id is dropped in one pass, so the panel is rebuilt once.
			RemoveAdventureAndRefresh(deleteIds);	
		}
	}
	
	private List<UserAdventureData> AddFixedItems()
	{
		// The same list is reused each call. RefreshList copies its items with AddRange, so
		// clearing it here does not empty adventureInfoList.
		fixedAdventureInfoList.Clear();
		UserAdventureData fixedItem1 = new UserAdventureData();
		fixedItem1.fixedType = UserAdventureData.FixedType.recEnergy;
		// Id 0 is also the default curr_adventure_uid and the fallback of GetAdjacentAdventureUID,
		// so both of those land on this entry.
		fixedItem1.id = 0;
		fixedAdventureInfoList.Add(fixedItem1);
		//fixed item 3, skillChest
		if (IsSkillChestShow())
		{
			UserAdventureData fixedItem3 = new UserAdventureData();
			fixedItem3.fixedType = UserAdventureData.FixedType.skillChest;
			// -1 keeps the skill chest apart from the energy entry's 0 in id lookups.
			fixedItem3.id = -1;
			fixedAdventureInfoList.Add(fixedItem3);
		}
		return fixedAdventureInfoList;
	}
		
	public void RemoveAdventureAndRefresh()
	{
		
		// The shown adventure is removed from the profile first. The entry sorted just above it is
		// found before it leaves the list and is then reopened. For example, with ids [0, -1, 5,
		// 7] and 7 shown, 5 is reopened.
		int newSelectedId = currAdinfo.id;
		Profile.Instance.userAdventureData.Remove(Profile.Instance.GetAdventureById(newSelectedId));
		
		int newId = GetAdjacentAdventureUID(currAdinfo.id);
		adventureInfoList.Remove(GetUserAdventureDataById(currAdinfo.id));
		InitUI(newId);
	}
	
	public void RemoveAdventureAndRefresh(List<int> ids)
	{
		// The neighbour is taken from the shown entry before anything is removed, even when that
		// entry is among ids itself.
		int newId = GetAdjacentAdventureUID(currAdinfo.id);
		for (int i = 0; i < ids.Count; i ++)
		{
			Profile.Instance.userAdventureData.Remove(Profile.Instance.GetAdventureById(ids[i]));	
			adventureInfoList.Remove(GetUserAdventureDataById(ids[i]));
		}
		
		InitUI(newId);
	}
	
	public static void RemoveAdventure(int id)
	{
		Profile.Instance.DeleteAdventureById(id);
	}
	
	/// <summary>
	/// Builds the trigger message for newAdvenList[i] from a localized template chosen by static
	/// type. An index past the end falls back to entry 0.
	/// </summary>
	public static string GetAdventureTriggerText(int i = 0)
	{
		if (i >= newAdvenList.Count)
		{
			i = 0;
		}
		UserAdventureData data = newAdvenList[i];
		AdventureInfoData di = StaticData.Instance.AdventureInfoDataDictionary[data.adventureId];
		string name = di.name;
		// limitTime is in seconds and is shown as whole hours. For example, 7000 / 3600 is about
		// 1.94, which rounds to 2.
		string time   = (Mathf.RoundToInt(di.limitTime / 3600f)) + Localization.Get("friendUI_hour");
		if (di.type == AdventureInfoDataBase.TYPE_4)
		{
			return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeBoss"), name));	
		}
		else if (di.type == AdventureInfoDataBase.TYPE_1)
		{
			UserHeroData hd = Profile.Instance.GetHeroById(data.heroId);
			return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeTrain"), hd.GetName(), name));
		}
		else if (di.type == AdventureInfoDataBase.TYPE_2)
		{
			UserHeroData hd = Profile.Instance.GetHeroById(data.heroId);
			// If the hero is not found, the generic trigger text is used instead.
			if (hd != null)
			{
				return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeUp"), hd.GetName(), hd.preLevel.ToString()));	
			}
			else
			{
				return Util.TranslateWildcard(string.Format(Localization.Get("Adventure_trigger"), data.GetInfo().name, name, time));
			}
		}
		else if (di.type == AdventureInfoDataBase.TYPE_3)
		{
			return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeBargain"), name));
		}
		else if (di.type == AdventureInfoDataBase.TYPE_9)
		{
			AdventureInfoData ad = StaticData.Instance.AdventureInfoDataDictionary[data.adventureId];
			int goodsId = ad.conditionVar1;		
			GoodsInfoData goods = StaticData.Instance.GoodsInfoDataDictionary[goodsId];		
			// A price of 0 picks the free-recruit text, and any other price picks the paid one.
			if (goods.price == 0)
			{ 
				return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeFree")));		
			}
			else
			{                
				return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeGold")));	
			}			
		}
		else if (di.type == AdventureInfoDataBase.TYPE_5)
		{
			return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeMonster")));	
		}
		else if (di.type == AdventureInfoDataBase.TYPE_10)
		{
			HeroInfoData hd = StaticData.Instance.HeroInfoDataDictionary[data.needId];
			// With conditionVar2 at 0 the collect text is used. Otherwise conditionVar2 goes into
			// the strengthen text as its second argument. TYPE_12 and TYPE_11 below follow the
			// same rule.
			if (di.conditionVar2 == 0)
			{            
				if (hd != null) return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeCollectHero"), hd.GetName()));			
			}
			else
			{				
				if (hd != null) return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeStrenthenHero"), hd.GetName(), di.conditionVar2.ToString()));			
			}
			// Reached only when the looked-up entry is null. The text then names the type and
			// needId.
			return "error:" + "type: " + di.type + " needID: " + data.needId + " Not get herodata";				
		}
		else if (di.type == AdventureInfoDataBase.TYPE_6)
		{
			// The property name comes from a key built from conditionVar1. For example, 3 reads
			// godBlessHardWorker_property3.
			return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeCultivateHero"), Localization.Get("godBlessHardWorker_property" + di.conditionVar1.ToString()), di.conditionVar2.ToString()));
		}
		else if (di.type == AdventureInfoDataBase.TYPE_7)
		{
			return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeAdvancePower"), di.conditionVar1.ToString()));	
			
		}
		else if (di.type == AdventureInfoDataBase.TYPE_12)
		{
			SkillInfoData skd = StaticData.Instance.SkillInfoDataDictionary[data.needId];
			if (di.conditionVar2 == 0)
			{            
				if (skd != null) return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeCollectSkill"), skd.GetName()));			
			}
			else
			{				
				if (skd != null) return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeAdvanceSkill"), skd.GetName(), di.conditionVar2.ToString()));			
			}
			return "error:" + "type: " + di.type + " needID: " + data.needId + " Not get skillinfo";
		}
		else if (di.type == AdventureInfoDataBase.TYPE_11)
		{
			EquipInfoData eqid = StaticData.Instance.EquipInfoDataDictionary[data.needId];
			if (di.conditionVar2 == 0)
			{            
				if (eqid != null) return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeCollectEquip"), eqid.GetName()));			
			}
			else
			{				
				if (eqid != null) return Util.TranslateWildcard(string.Format(Localization.Get("limitDungeon_noticeAdvanceEquip"), eqid.GetName(), di.conditionVar2.ToString()));			
			}
			return "error:" + "type: " + di.type + " needID: " + data.needId + " Not get equipinfo";	
		}
		else
		{
			return Util.TranslateWildcard(string.Format(Localization.Get("Adventure_trigger"), data.GetInfo().name, name, time));	
		}
	}
	
	private bool CheckAdventureEmpty(int count)
	{
		// An empty list opens a one-button popup whose callback closes this panel. true tells
		// InitUI to stop before choosing.
		if (count == 0)
		{
			PopUpUI popUp = UIManager.Open<PopUpUI>();
			popUp.SetPopUI(Localization.Get("Adventure_empty"), null, 
				1, 
				delegate(GameObject go, bool isOk) 
				{
					UIManager.Close(this);
				});
			return true;
		}
		return false;
	}
	
	private bool CheckGetEXPInstantWrong(UserAdventureData uainfo)
	{
		if (uainfo.adventureInfo.type == AdventureInfoDataBase.TYPE_2)
		{
			
			UserHeroData heroData = Profile.Instance.GetHeroById(uainfo.heroId);
			// A missing hero keeps the entry; it is skipped once a set preLevel is already reached.
			if (heroData != null && heroData.preLevel != 0 && heroData.level >= heroData.preLevel)
				return true;
		}
		return false;
	}
	
	public static int GetAdventureCount()
	{
		int count = 0;
		int endTime = RecEnergyUI.GetRewardEndTime();
		if (endTime != -1 && endTime != -2) count++;
		// The loop walks backwards so that a removal does not shift items it has not visited yet.
		for (int i = Profile.Instance.userAdventureData.Count - 1; i >= 0; i--)
		{
			UserAdventureData a = Profile.Instance.userAdventureData[i];
			if (a.GetLeftTime() <= 0) Profile.Instance.userAdventureData.Remove(a);	
		}
		count += Profile.Instance.userAdventureData.Count;
		
		return count;
	}
	
	public static int GetLastAdventureUID()
	{
		// Reads the static list from the last build, or returns 0 when that list is empty.
		return adventureInfoList.Count > 0 ? adventureInfoList[adventureInfoList.Count - 1].id : 0;	
	}
		
	public UserAdventureData GetUserAdventureDataById(int id)
	{
		for (int i = 0; i < adventureInfoList.Count; i++)
		{
			if (adventureInfoList[i].id == id) return adventureInfoList[i];	
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the id just before id in the sorted list. It returns 0, the energy entry, when id is
	/// first or absent. For example, with ids [0, -1, 5, 7], 7 gives 5 and 0 gives 0.
	/// </summary>
	private int GetAdjacentAdventureUID(int id)
	{
		for (int i = 0; i < adventureInfoList.Count; i++)
		{
			if (adventureInfoList[i].id == id && i > 0)
			{
				return adventureInfoList[i - 1].id;   
			}
			
		}
		return 0;
	}		
		
	private void OpenHelpWindow()
	{
		AdventureHelpWindow txt = UIManager.Open<AdventureHelpWindow>();
		string rtn = string.Empty;
		// The default size is 490 by 277 with a text width of 450. The skill chest uses 420 by
		// 100.
		int height = 277;
		int width = 490;
		int txtWidth = 450;
		if (currAdinfo.fixedType == UserAdventureData.FixedType.skillChest) 
		{
			rtn = Localization.Get("adventure_des_skillChest");
			width = 420;
			height = 100;
		}
		else if (currAdData == null) 
		{
			rtn = string.Empty;
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_1)
		{
			rtn = Localization.Get("adventure_des_train");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_3)
		{
			rtn = Localization.Get("adventure_des_bargain");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_2)
		{
			rtn = Localization.Get("adventure_des_getExp");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_4)
		{
			rtn = Localization.Get("adventure_des_friendBoss");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_5)
		{
			rtn = Localization.Get("adventure_des_monster");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_6)
		{
			rtn = Localization.Get("adventure_des_cultivHero");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_7)
		{
			rtn = Localization.Get("adventure_des_upPower");
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_9)
		{
						
			int goodsId = currAdData.conditionVar1;		
			GoodsInfoData goods = StaticData.Instance.GoodsInfoDataDictionary[goodsId];		
			if (goods.price == 0)
			{ 
				rtn = Localization.Get("adventure_des_freeHero");		
			}
			else
			{                
				rtn = Localization.Get("adventure_des_goldHero");	
			}
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_10)
		{
			if (currAdData.conditionVar2 == 0)
			{
				rtn = Localization.Get("adventure_des_collectHero");
			}
			else
			{
				rtn = Localization.Get("adventure_des_strenthenHero");
			}
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_11)
		{
			if (currAdData.conditionVar2 == 0)
			{
				rtn = Localization.Get("adventure_des_collectEquip");
			}
			else
			{
				rtn = Localization.Get("adventure_des_strenthenEquip");
			}
		}
		else if (currAdData.type == AdventureInfoDataBase.TYPE_12)
		{
			if (currAdData.conditionVar2 == 0)
			{
				rtn = Localization.Get("adventure_des_collectSkill");
			}
			else
			{
				rtn = Localization.Get("adventure_des_strenthenSkill");
			}
		}
		
		
		// Types other than TYPE_1 and TYPE_4 keep the width and shrink the height to 164. TYPE_4
		// gets 490 by 322 with text width 455, and TYPE_1 keeps the defaults. The fixedType checks
		// keep the skill chest's own size even when currAdData holds an earlier adventure.
		if (currAdData != null && currAdData.type != AdventureInfoDataBase.TYPE_1 && 
			currAdData.type != AdventureInfoDataBase.TYPE_4 && 
			currAdinfo.fixedType != UserAdventureData.FixedType.skillChest)
		{
			height = 164;
		}
		else if (currAdData != null && currAdData.type == AdventureInfoDataBase.TYPE_4 &&
			currAdinfo.fixedType != UserAdventureData.FixedType.skillChest)
		{
			width = 490;
			height = 322;
			txtWidth = 455;
		}

		// Passing the help button's collider makes the window close once the UI camera's last hit
		// leaves that button.
		txt.Init(btnDes.GetComponent<BoxCollider>(), rtn, width, height, txtWidth);
	}
		
	private void SortAdventureList(List<UserAdventureData> list)
	{
		list.Sort(SortFunc);
	}
	
	/// <summary>
	/// Order: recEnergy, skillChest, completed entries, others, TYPE_4 last. Ties return 0, and the
	/// sort is unstable, so ties have no fixed order between refreshes.
	/// </summary>
	private int SortFunc(UserAdventureData v1, UserAdventureData v2)
	{
		// An item compares equal to itself, which List.Sort relies on when it compares an element
		// with itself.
		if (v1 == v2) return 0;
		
		if (v1.fixedType == UserAdventureData.FixedType.recEnergy) return -1;
		if (v2.fixedType == UserAdventureData.FixedType.recEnergy) return 1;
		if (v1.fixedType == UserAdventureData.FixedType.skillChest) return -1;
		if (v2.fixedType == UserAdventureData.FixedType.skillChest) return 1;
		
		if (v1.IsComplete() && !v2.IsComplete()) return -1;
		if (!v1.IsComplete() && v2.IsComplete()) return 1;
		
		// adventureInfo is read only for non-fixed entries, because the energy and skill chest
		// entries have already returned above.
		if (v1.adventureInfo.type == AdventureInfoDataBase.TYPE_4 
			&& v2.adventureInfo.type != AdventureInfoDataBase.TYPE_4)
		{
			return 1;
		}
		if (v1.adventureInfo.type != AdventureInfoDataBase.TYPE_4
			&& v2.adventureInfo.type == AdventureInfoDataBase.TYPE_4)
		{
			return -1;
		}
		
		return 0;
	}
	
	private bool IsSkillChestShow()
	{
		GoodsInfoData goodsInfo;	
		// A missing goods entry hides the chest.
		if (StaticData.Instance.GoodsInfoDataDictionary.ContainsKey(SkillChestUI.goodsId))
		{
			goodsInfo = StaticData.Instance.GoodsInfoDataDictionary[SkillChestUI.goodsId];	
		}
		else
		{
			goodsInfo = null;
		}
		
		
		if (goodsInfo == null)
		{
			return false;
		}
		// The chest stays shown when limitNum is 0, or while purchases are left. For example,
		// limit 3 with 3 bought gives 0, which hides it.
		if (getLimitNum(goodsInfo) <= 0 && goodsInfo.limitNum != 0)
		{
			return false;
		}
		return true;
	}
	
	public static int getLimitNum(GoodsInfoData goods)
	{
		// Purchases left are limitNum minus the recorded count, or limitNum when nothing is
		// recorded. For example, limit 5 with 2 bought gives 3.
		if (!Profile.Instance.userStoreLimitData.ContainsKey(goods.id))
		{
			return goods.limitNum;
		}
		return goods.limitNum - Profile.Instance.userStoreLimitData[goods.id].number;
	}
}
