/*
 * Drives the pre-battle screen and, when the static isPackage flag is set, the hero package screen
 * built from the same class. Initialite wires the formation tabs, the content tabs, a dimming mask
 * and the buttons. refresh then redraws the left panel (three slots, power, skill, arrows, team
 * buffs, sweep) and the right panel (hero or skill list). The uiStatus state decides whether the
 * mask is up and which slots are raised above it. Edits to the current formation only set
 * formationChanged, and SetFormation or StartBattle sends them to the server later, while
 * StartBattle and SweepStart branch on the static playMode and stageData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightPrepareUI : BaseFightPrepareUI, IPushPanel
{
	#region member
	/// <summary>
	/// Set in Initialite and cleared in Terminate; FindByCurFormation and the neighbor lookups read
	/// the current formation and selection through it.
	/// </summary>
	public static FightPrepareUI instance;
	/// <summary>
	/// WaitForChoose is idle with the mask hidden; HeroPositioning blocks formation switching and
	/// shows slot arrows; WaitForHeroClick is entered by SetMask and left by ClearMask or a mask
	/// click.
	/// </summary>
	public enum FightPrepareUIStatus
	{
		WaitForChoose,
		HeroPositioning,
		WaitForHeroClick,
	}
	/// <summary>
	/// Static stage context: stageData feeds the needed power, energy cost, sweep star check and
	/// battle start, and playMode selects which of those paths applies.
	/// </summary>
	public static StageInfoData stageData;
	public static BattleMode playMode;
	public static int isCost;
	
	public UserHeroData selectedHero;
	public FightPrepareUIStatus uiStatus = FightPrepareUIStatus.WaitForChoose;
	public UserFormationData curFormation;
	public UserFormationData lastFormation;
	/// <summary>
	/// Dirty flag set by a team switch and by SetMusou; SetFormation and StartBattle send the
	/// formation only when it is set, then clear it.
	/// </summary>
	public bool formationChanged;
	public int adventureID;
	public int treaNum;
	public Transform packageInfo;
	public UILabel countTitle;
	public UILabel countValue;
	public UIZoomButton expandPackage;
	public UIZoomButton sell;
	public UIZoomButton btnSortRule;
	public UILabel btnSortTip;
	private SortRule sortRule;
	private Transform maskLayer;
	/// <summary>
	/// Last hero list handed to heroList on the hero tab; GetLeftHero and GetRightHero rebuild it
	/// before looking up neighbors.
	/// </summary>
	public List<UserHeroData> displayHeros;
	/// <summary>
	/// Gap between the right edge of countValue and the expand button.
	/// </summary>
	public float btnExpandOffset = 40;
	
	public GameObject targetHero;
	#endregion
	#region UI Event
	
	/// <summary>
	/// Static switch read at Initialite and in many handlers: true builds the package variant with
	/// sell, sort and expand buttons, false builds the fight variant with store and sweep.
	/// </summary>
	public static bool isPackage = true;
	
	protected override void Initialite()
	{
		instance = this;
		if (isPackage)
		{
			// The package prefab path is assigned before base.Initialite() runs, while the package
			// widget lookups below come after it.
			assetId = "Prefabs/Gui/HeroPackageUI";
		}
		
		base.Initialite();
		if (isPackage)
		{
			packageInfo = ObjectUtil.Find("RightArea/PackageInfo", transform).GetComponent<Transform>();
			countTitle = ObjectUtil.Find("RightArea/PackageInfo/CountTitle", transform).GetComponent<UILabel>();
			countValue = ObjectUtil.Find("RightArea/PackageInfo/CountValue", transform).GetComponent<UILabel>();
			expandPackage = ObjectUtil.Find("RightArea/PackageInfo/ExpandPackage", transform).GetComponent<UIZoomButton>();
			btnSortRule = ObjectUtil.Find("RightArea/PackageInfo/SortByLevel", transform).GetComponent<UIZoomButton>();
			sell = ObjectUtil.Find("RightArea/PackageInfo/Sell", transform).GetComponent<UIZoomButton>();
			btnSortTip = ObjectUtil.Find("RightArea/PackageInfo/SortByLevel/Label", transform).GetComponent<UILabel>();
			
			UIEventListener.Get(sell.gameObject).onClick = this.ButtonClickHandler;
			UIEventListener.Get(btnSortRule.gameObject).onClick = this.ButtonClickHandler;
			UIEventListener.Get(expandPackage.gameObject).onClick = this.ButtonClickHandler;
			
			titleStr = "systemTitle_4";
		}
		else
		{
			titleStr = "systemTitle_10";
		}
		
		if (!isPackage)
		{
			sweep.gameObject.SetActive(false);
		}
		
		uiStatus = FightPrepareUIStatus.WaitForChoose;
		selectedHero = null;
		
		// The formation tabs list every user formation, labeled 1 to 3, with the one current for
		// playMode selected; switching goes through TeamClickHandler.
		curFormation = Profile.Instance.GetCurFormation(playMode);
		team.onContentClick += TeamClickHandler;
		team.setData(Profile.Instance.userFormation);
		team.GetItem<UIZoomButton>(0).text = "1";
		team.GetItem<UIZoomButton>(1).text = "2";
		team.GetItem<UIZoomButton>(2).text = "3";
		team.SetSelected(curFormation);
		tab0.data = Localization.Get("fightprepare_hero");
		tab1.data = Localization.Get("fightprepare_skill");
		tabs.SetSelected(tab0.gameObject);
		tabs.onContentSelected = OnTabSelectChange;
		// The mask sits one depth below herosTop, so slots moved under herosTop by SwitchPanel
		// draw over it while the rest stays behind it.
		maskLayer = UIManager.CreateMaskLayer();
		maskLayer.GetComponent<UIPanel>().depth = herosTop.depth - 1;
		maskLayer.gameObject.layer = UIManager.Root.layer;
		UIEventListener.Get(maskLayer.gameObject).onClick += MaskClickHandler;
		
		UIEventListener.Get(musouInfo.gameObject).onClick += MusouInfoClickHandler;
		
		refresh();
	}
	
	/// <summary>
	/// A musouSkill of 0 means no skill, so the click does nothing; otherwise it shows the skill
	/// tip and jumps to the skill tab at index 1.
	/// </summary>
	protected void MusouInfoClickHandler(GameObject go)
	{
		if(curFormation.musouSkill == 0)
		{
			return;
		}
		TipsManager.ShowTips(CommonTipsType.LethalSkillTips, Profile.Instance.GetMusouById(curFormation.musouSkill).GetInfo(),go);
		if(tabs.selectIndex != 1)
		{
			tabs.selectIndex = 1;
		}
	}
	
	/// <summary>
	/// Any click on the mask drops back to WaitForChoose; the depth restore in ClearMask is only
	/// needed when SetMask raised the list.
	/// </summary>
	protected void MaskClickHandler(GameObject go)
	{
		if(uiStatus == FightPrepareUIStatus.WaitForHeroClick)
			ClearMask();
		
		uiStatus = FightPrepareUIStatus.WaitForChoose;
		RefreshLeftPanel();
		RefreshRightPanel(true);
	}
	
	/// <summary>
	/// GetHeros(true) is read at indexes 0 to 2, and a null slot shows its empty-slot tip instead
	/// of a hero.
	/// </summary>
	public void RefreshLeftPanel()
	{
		curFormation.CaluFriendBuffs();
		heroInfo.showChosen = false;
		heroInfo1.showChosen = false;
		heroInfo2.showChosen = false;
		
		var heros = curFormation.GetHeros(true);
		heroInfo.data = heros[0];
		heroInfo1.data = heros[1];
		heroInfo2.data = heros[2];
		
		tips.enabled = heros[0] == null;
		tips1.enabled = heros[1] == null;
		tips2.enabled = heros[2] == null;
		
		if(battleNum1 != null)
		{
			battleNum1.text = string.Format(Localization.Get("fightPreBattleCur"), curFormation.GetFightPower());
			battleNum2.text = stageData != null ? string.Format(Localization.Get("fightPreBattleNeed"), stageData.ability) : string.Empty;
			// The required-power line is hidden for arena, boss, blood and tower; in stage mode
			// CheckSweepShow, run last, may toggle both power labels again.
			battleNum2.gameObject.SetActive(!(playMode == BattleMode.ARENA || playMode == BattleMode.BOSS || playMode == BattleMode.BLOOD || playMode == BattleMode.TOWER));
		}
		
		//右下角技能效果
		RefreshMusouInfo(Profile.Instance.GetMusouById(curFormation.musouSkill));
		
		
		//刷新箭头提示
		RefreshArrowTips();
		
		
		//刷新队形效果
		RefreshTeamBuff();
		
		CheckSweepShow();
	}
	
	private void RefreshTeamBuff()
	{
		// GetTeamBuffer is read as three entries (team, equip, skill), each shown one info line
		// per row, or as --- when null.
		var buffRes = curFormation.GetTeamBuffer();
		teamEffectInfo.text = buffRes[0] != null ? buffRes[0].GetInfo().ToString("\n") : "---";
		equipEffectInfo.text = buffRes[1] != null ? buffRes[1].GetInfo().ToString("\n") : "---";
		skillEffectInfo.text = buffRes[2] != null ? buffRes[2].GetInfo().ToString("\n") : "---";
	}
	
	/// <summary>
	/// Arrows only appear while a selected hero is being positioned; each arrow also decides
	/// whether its slot is lifted above the mask.
	/// </summary>
	private void RefreshArrowTips()
	{
		var heros = curFormation.GetHeros(true);
		
		//帮助提示，基于英雄类型
		//=================================================
		if(selectedHero != null && uiStatus == FightPrepareUIStatus.HeroPositioning)
		{
			if(!selectedHero.IsInFormation(curFormation))
			{
				// An idx of 0 lights all three arrows, and 1 to 3 light only that slot; for
				// example idx 2 enables arrowTips1 alone.
				var idx = selectedHero.PositionOfSameTypeHeroInFormation(curFormation);
				arrowTips0.enabled = idx == 0 || idx == 1;
				arrowTips1.enabled = idx == 0 || idx == 2;
				arrowTips2.enabled = idx == 0 || idx == 3;
			}
			else
			{
				// A hero already placed gets arrows on the other two slots.
				arrowTips0.enabled = selectedHero != heros[0];
				arrowTips1.enabled = selectedHero != heros[1];
				arrowTips2.enabled = selectedHero != heros[2];
			}
		}
		else
		{
			arrowTips0.enabled = false;
			arrowTips1.enabled = false;
			arrowTips2.enabled = false;
		}
		
		//=================================================
		
		
		
		if (maskLayer != null)
		{
			// The mask is shown in both the positioning and the hero-click states.
			maskLayer.gameObject.SetActive(uiStatus != FightPrepareUIStatus.WaitForChoose);
		}
		
		// Slots with an arrow are lifted to herosTop above the mask; the others go back under
		// heros.
		SwitchPanel(hero0.transform, arrowTips0.enabled);
		SwitchPanel(hero1.transform, arrowTips1.enabled);
		SwitchPanel(hero2.transform, arrowTips2.enabled);
	}
	
	/// <summary>
	/// 切换至上层显示，此部提前进行会导致mask将光效遮挡
	/// 故需要提前调整
	/// </summary>
	private void SwitchPanel(Transform target, bool isTop)
	{
		var pannel = isTop ? herosTop.transform : heros.transform;
		if(target.parent == pannel)
		{return;}
		
		// Disabling and re-enabling around the reparent makes the object pass through OnDisable
		// and OnEnable with its new parent already set.
		target.gameObject.SetActive(false);
		target.parent = pannel;
		target.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Refreshes the tab list, then shows the energy cost only in stage or time mode when the stage
	/// energy is positive.
	/// </summary>
	public void RefreshRightPanel(bool save = true)
	{
		RefreshContentList(save);
		if (energy != null)
		{
			if ((playMode == BattleMode.STAGE || playMode == BattleMode.TIME) && stageData != null && stageData.energy > 0)
			{
				txtCost.text = stageData.energy.ToString();
				energy.gameObject.SetActive(true);
			}
			else
			{
				energy.gameObject.SetActive(false);
			}
		}
	}
	
	public void refresh()
	{
		RefreshLeftPanel();
		RefreshRightPanel(true);
	}
	
	/// <summary>
	/// Formation switching is ignored while a hero is being positioned; picking a different
	/// formation marks it dirty and redraws both panels.
	/// </summary>
	private void TeamClickHandler(UIGroup content, GameObject gameObj)
	{
		UserFormationData indexCenter = content.GetSelectData() as UserFormationData;
		if (uiStatus == FightPrepareUIStatus.HeroPositioning)
			return;
		
		if (curFormation != indexCenter)
		{
			curFormation = indexCenter;
			formationChanged = true;
			refresh();
		}
	}
	
	/// <summary>
	/// Teardown order: detach and destroy the mask, push any pending formation change, refresh an
	/// open PackageUI, then run the base teardown and clear the static instance.
	/// </summary>
	protected override void Terminate()
	{
		if (maskLayer != null)
		{
			UIEventListener.Get(maskLayer.gameObject).onClick -= MaskClickHandler;
			UnityEngine.Object.Destroy(maskLayer.gameObject);
		}
		SetFormation();
		if (PackageUI.instance != null)
		{
			PackageUI.instance.refresh(true);
		}
		
		base.Terminate();
		instance = null;
	}
	
	public void SetFormation()
	{
		if (formationChanged)
		{
			// The send runs on Main.instance, so the coroutine keeps running after this panel is
			// torn down.
			Main.instance.StartCoroutine(SendFromationCoroutine());
		}
		// Cleared even when nothing was sent.
		formationChanged = false;
	}
	
	public virtual void TaskBeforeReturnHome()
	{
		Profile.Instance.ClearHeroNewInfo();
		Profile.Instance.ClearMusouNewInfo();
	}
	public void RefreshMusouInfo(UserMusouData musou)
	{
		if (musou != null)
		{
			musouStar.SetLevelStarCount(musou.GetInfo().star);
			musouName.text = musou.GetInfo().name;
		}
		else
		{
			musouStar.SetLevelStarCount(0);
			musouName.text = string.Empty;
		}
		
		musouInfo.data = musou;
		// The skill icon's star sprite and count are hidden here whether or not a skill is set.
		musouInfo.starSprite.enabled = musouInfo.starCount.enabled = false;
	}
	private void OnTabSelectChange(UIGroup group, GameObject go, bool selected)
	{
		if (selected)
		{
			// Only the newly selected tab triggers a refresh, and it passes save as false to
			// heroList.setData.
			RefreshRightPanel(false);
		}
	}
	
	public void RefreshBagInfo()
	{
		// Shows all owned heroes over heroLimit, while RefreshContentList writes the count of the
		// displayed list instead.
		if (isPackage)
		{
			countValue.text = Profile.Instance.userHero.Count.ToString() + "/" + Profile.Instance.user.heroLimit.ToString();
		}
	}
	
	/// <summary>
	/// Current formation heroes come first in their own order, then every other owned hero sorted
	/// by the active rule; RefreshContentList builds the same list inline.
	/// </summary>
	public List<UserHeroData> GetDisplayHeros()
	{
		var formationHeros = curFormation.GetHeros(false);
		// The profile list is copied before filtering and sorting, so its own order is untouched.
		var packageHeros = new List<UserHeroData>(Profile.Instance.userHero.ToArray());
		
		packageHeros = packageHeros.FindAll(FindByCurFormation);
		if (sortRule == SortRule.SortByStar)
		{
			packageHeros.Sort(ByStar);
		}
		else
		{
			packageHeros.Sort(ByLevel);
		}
		formationHeros.AddRange(packageHeros);
		return formationHeros;
	}
	
	public void RefreshContentList(bool save = true)
	{
		RefreshCountTag();
		if (tabs.selectIndex == 0)
		{
			var formationHeros = curFormation.GetHeros(false);
			var packageHeros = new List<UserHeroData>(Profile.Instance.userHero.ToArray());
			packageHeros = packageHeros.FindAll(FindByCurFormation);
			if (sortRule == SortRule.SortByStar)
			{
				packageHeros.Sort(ByStar);
			}
			else
			{
				packageHeros.Sort(ByLevel);
			}
			formationHeros.AddRange(packageHeros);
			
			displayHeros = formationHeros;
			heroList.setData(formationHeros, save);
			if (isPackage)
			{
				countValue.text = formationHeros.Count.ToString() + "/" + Profile.Instance.user.heroLimit.ToString();
				// Places the expand button to the right of the count text; countValue at x 100
				// with width 60 and offset 40 puts it at x 200.
				expandPackage.transform.localPosition = countValue.transform.localPosition+new Vector3(countValue.width + btnExpandOffset, 0, 0);
			}	
		}
		else if (tabs.selectIndex == 1)
		{
			// Skills are copied before sorting, so the profile's order is untouched.
			var musouList = new List<UserMusouData>(Profile.Instance.userMusou.ToArray());
			musouList.Sort(SortMusou);
			heroList.setData(musouList, save);
			if (isPackage)
			{
				countValue.text = musouList.Count.ToString();
			}
		}
		else
		{
			// Any other tab index shows an empty list.
			var userSkillPackage = new List<UserHeroData>();
			heroList.setData(userSkillPackage, true);
		}
		if (isPackage)
		{
			// Sell, sort and expand only apply to the hero tab.
			expandPackage.gameObject.SetActive(tabs.selectIndex == 0);
			sell.gameObject.SetActive(tabs.selectIndex == 0);
			btnSortRule.gameObject.SetActive(tabs.selectIndex == 0);
		}
	}
	
	/// <summary>
	/// Badges show when the new-hero or new-skill count is above zero, and the number is capped at
	/// Const.MAX_TAG_VALUE; with a count of 0 the text is still set to 0 while the badge is hidden.
	/// </summary>
	private void RefreshCountTag()
	{
		countHero0.gameObject.SetActive(Profile.Instance.newHeroCount > 0);
		countHero.gameObject.SetActive(Profile.Instance.newHeroCount > 0);
		
		countHeroValue0.text = countHeroValue.text = Mathf.Min(Const.MAX_TAG_VALUE, Profile.Instance.newHeroCount) + "";
		
		countMusou.gameObject.SetActive(Profile.Instance.newMusouCount > 0);
		countMusou0.gameObject.SetActive(Profile.Instance.newMusouCount > 0);
		
		countMusouValue0.text = countMusouValue.text = Mathf.Min(Const.MAX_TAG_VALUE, Profile.Instance.newMusouCount) + "";
	}
	
	/// <summary>
	/// True for heroes outside the current formation, read through the static instance.
	/// </summary>
	private bool FindByCurFormation(UserHeroData v)
	{
		return !v.IsInFormation(instance.curFormation);
	}
	
	/// <summary>
	/// True for heroes in no formation at all.
	/// </summary>
	private bool FindByAllFormation(UserHeroData v)
	{
		return !v.IsInFormation();
	}
	
	/// <summary>
	/// Heroes in any formation sort before those in none, then higher star, strLevel, level and
	/// heroId go first. For example, v1 at 3 stars against v2 at 5 stars returns 1, so v1 sorts
	/// after v2.
	/// </summary>
	private int ByStar(UserHeroData v1, UserHeroData v2)
	{
		if (FindByAllFormation(v1) && !FindByAllFormation(v2))
		{
			return 1;
		}
		else if (!FindByAllFormation(v1) && FindByAllFormation(v2))
		{
			return -1;
		}
		
		if (v2.GetInfo().star > v1.GetInfo().star)
		{
			return 1;
		}
		else if (v2.GetInfo().star < v1.GetInfo().star)
		{
			return -1;
		}
		else if (v2.strLevel != v1.strLevel)
		{
			return v2.strLevel.CompareTo(v1.strLevel);
		}
		else if (v2.level != v1.level)
		{
			return v2.level.CompareTo(v1.level);
		}
		else
		{
			return v2.heroId.CompareTo(v1.heroId);
		}
	}
	
	/// <summary>
	/// The same formation-first rule, then descending level, star, strLevel and heroId.
	/// </summary>
	private int ByLevel(UserHeroData v1, UserHeroData v2)
	{
		if (FindByAllFormation(v1) && !FindByAllFormation(v2))
		{
			return 1;
		}
		else if (!FindByAllFormation(v1) && FindByAllFormation(v2))
		{
			return -1;
		}
		
		if (v2.level > v1.level)
		{
			return 1;
		}
		else if (v2.level < v1.level)
		{
			return -1;
		}
		else if (v2.GetInfo().star != v1.GetInfo().star)
		{
			return v2.GetInfo().star.CompareTo(v1.GetInfo().star);
		}
		else if (v2.strLevel != v1.strLevel)
		{
			return v2.strLevel.CompareTo(v1.strLevel);
		}
		else
		{
			return v2.heroId.CompareTo(v1.heroId);
		}
	}
	
	/// <summary>
	/// Skills used by the current formation come first, then those used by any formation, then
	/// higher star, then higher skillId.
	/// </summary>
	private int SortMusou(UserMusouData v1, UserMusouData v2)
	{
		if (v2.IsInFormation(curFormation) && !v1.IsInFormation(curFormation))
			return 1;
		else if (!v2.IsInFormation(curFormation) && v1.IsInFormation(curFormation))
			return -1;
		
		if (v2.IsInFormation() && !v1.IsInFormation())
			return 1;
		else if (!v2.IsInFormation() && v1.IsInFormation())
			return -1;
		
		if (v2.GetInfo().star > v1.GetInfo().star)
		{
			return 1;
		}
		else if (v2.GetInfo().star < v1.GetInfo().star)
		{
			return -1;
		}
		else
		{
			return v2.skillId.CompareTo(v1.skillId);
		}
	}
	
	public void BackConfirm(GameObject go, bool confirm)
	{		
		// Runs whether or not the popup was confirmed.
		UIManager.ReOpenForward(2);
	}
	
	protected override void ButtonClickHandler(GameObject gameObj)
	{
		// While TimeUtil reports the result period, every button only opens a notice popup.
		if (TimeUtil.GetIsResultDuring())
		{
			UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("daily_cantEnter_time"), null, null, BackConfirm, null);
			return;
		}
		
		if (btnAdventure != null && gameObj == btnAdventure.gameObject)
		{
			Main.instance.StartCoroutine(StartBattle());
		}
		else if (btnSortRule != null && gameObj == btnSortRule.gameObject)
		{
			// The label names the rule a further click would switch to: after switching to level
			// sort it shows the star-sort text.
			if (sortRule == SortRule.SortByStar)
			{
				sortRule = SortRule.SortByLevel;
				btnSortTip.text = Localization.Get("fightprepare_sortStar");
			}
			else
			{
				sortRule = SortRule.SortByStar;
				btnSortTip.text = Localization.Get("fightprepare_sortLevel");
			}
			RefreshContentList(true);
		}
		else if (isPackage && gameObj == sell.gameObject)
		{
			SetFormation();
			SellUI w = UIManager.Open<SellUI>();
			w.InitData(SellType.SHero, 0);
		}
		else if (isPackage && gameObj == expandPackage.gameObject)
		{
			// The price depends on the current heroLimit; short cash opens the charge popup,
			// otherwise a confirm popup calls ExpandBag.
			int expandPrice = BagInfoData.GetExpandPrice(Profile.Instance.user.heroLimit);
			if (Profile.Instance.user.cash < expandPrice)
			{
				Profile.Instance.ChargePopUI(2);
				return;
			}
			UIManager.Open<PopUpUI>().SetPopUI(2, Util.TranslateWildcard(string.Format(Localization.Get("equipPackage_expBag"), expandPrice.ToString(), Const.BAG_EXPAND_NUMBER, Localization.Get("bagLimit_type1"))), null, null, ExpandBag, null);
		}
		else if (!isPackage && gameObj == btnStore.gameObject)
		{
			UIManager.Open<StoreUI>();
		}
		//查看队形效果
		else if(gameObj == btnTeamEffect.gameObject)
		{
			UIManager.Open<TeamEffectUI>();
		}
		else if (!isPackage && gameObj == btnSweep.gameObject)
		{
			SweepStart(1);
		}
		else if (!isPackage && gameObj == btnSweepTen.gameObject)
		{
			SweepStart(10);
		}
	}
	
	private void ExpandBag(GameObject go, bool confirm)
	{
		// The price is recomputed and checked again at confirm time, before RpcAddbag is sent with
		// it.
		int expandPrice = BagInfoData.GetExpandPrice(Profile.Instance.user.heroLimit);
		if (confirm && Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_CASH, expandPrice, false))
		{
			RpcAddbag rpc = new RpcAddbag(1);
			rpc.price = expandPrice;
			Main.instance.StartCoroutine(rpc.GetRequestEnum());
		}
	}
	
	/// <summary>
	/// Runs to completion on its first step: it pushes any pending formation, then branches on
	/// playMode.
	/// </summary>
	private IEnumerator StartBattle()
	{
		if (formationChanged)
		{
			Main.instance.StartCoroutine(SendFromationCoroutine());
		}
		formationChanged = false;
		
		if (playMode == BattleMode.STAGE)
		{
			// Stage mode starts directly when there is an adventure id, begins a local fight when
			// treaNum is set, offers to buy energy when it is short, or else opens the friend
			// list.
			if (adventureID > 0)
			{
				new RpcStagestart(stageData, null, adventureID).GetRequest();
			}
			else if (treaNum > 0)
			{
				UserStageData userStage = new UserStageData();
				userStage.stageId = stageData.id;
				Main.instance.StartCoroutine(FightMain.Begin(BattleMode.STAGE, userStage, null, treaNum));
			}
			else if (Profile.Instance.user.GetCurEnergy() < stageData.energy)
			{
				// After a confirmed full-energy purchase, the friend list opens and a pick starts
				// the stage.
				UIManager.Open<PopUpUI>().SetPopUI(2, Localization.Get("buyEnergy_notEnough"), null, null, delegate (GameObject go, bool confirm)
				                                   {
					if (confirm)
					{
						Main.instance.StartCoroutine(Profile.Instance.BuyFullEnergy(delegate
						                                                            {
							UIManager.Open<FriendsListUI>().onBattleEvt += delegate (UserFriendData obj)
							{
								new RpcStagestart(stageData, obj, adventureID).GetRequest();
							};
						}));
					}
				});
			}
			else
			{
				// Each friend picked in the opened list sends RpcStagestart with that friend.
				UIManager.Open<FriendsListUI>().onBattleEvt += delegate (UserFriendData obj)
				{
					new RpcStagestart(stageData, obj,adventureID).GetRequest();
				};
			}
		}
		else if (playMode == BattleMode.BOSS)
		{
			Main.instance.StartCoroutine(FightMain.Begin(BattleMode.BOSS));
		}
		else if (playMode == BattleMode.TOWER)
		{//选中的是爬塔
			// Tower mode opens layer selection when resets remain and no climb is running,
			// continues a running climb, or shows the no-attempts notice.
			if (Profile.Instance.userTower.GetEnableTimes() > 0
			    && Profile.Instance.userTower.GetLastTime() == 0)
			{//今天可以重置
				UIManager.Open<TowerSelectedLayerUI>();
				
			}
			else if (Profile.Instance.userTower.GetLastTime() > 0) {//如果正在爬塔
				Profile.Instance.towerLastLayerAwards = Profile.Instance.userTower.getNextAwards();
				Main.instance.StartCoroutine(FightMain.Begin(BattleMode.TOWER, Profile.Instance.userTower));
			}
			else
			{
				UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("noTowerTimeText"));
			}
		}
		else if (playMode == BattleMode.ARENA || playMode == BattleMode.BLOOD || playMode == BattleMode.COMBAT)
		{
			// Arena, blood and combat all go through BuffUI, which is told the mode first.
			BuffUI.buffTarget = playMode;
			UIManager.Open<BuffUI>();
		}
		else if (playMode == BattleMode.TIME)
		{
			// Once the time-dungeon timer has run out, the popup closes back and refreshes the
			// daily activities without starting anything.
			if (LimitDungeonRender.CheckTimeUp(LimitDungeonUI.instance.leftTime))
			{
				UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("limitDungeon_timeUp"), null, 1, delegate(GameObject obj, bool confirm) {
					UIManager.CloseBack(3);
					DailyActivityUI.instance.RefreshAll();
				});
				yield break;
			}
			
			if (Profile.Instance.user.GetCurEnergy() < stageData.energy)
			{
				UIManager.Open<PopUpUI>().SetPopUI(2, Localization.Get("buyEnergy_notEnough"), null, null, delegate (GameObject go, bool confirm)
				                                   {
					if (confirm)
					{
						Main.instance.StartCoroutine(Profile.Instance.BuyFullEnergy(delegate
						                                                            {
							RpcInststart rpcIns = new RpcInststart(stageData);
							rpcIns.GetRequest();
						}));
					}
				});
			}
			else
			{
				// Any formation hero whose element differs from the stage weakness triggers a
				// warning popup before RpcInststart; the loop stops at the first mismatch.
				List<UserHeroData> heros = curFormation.GetHeros(false);
				List<UserHeroData>.Enumerator it = heros.GetEnumerator();
				bool bMismatch = false;
				while (it.MoveNext())
				{
					UserHeroData card = it.Current;
					if (stageData.weakness != card.GetInfo().element)
					{
						bMismatch = true;
						break;
					}
				}
				
				if (bMismatch)
				{
					UIManager.Open<PopUpUI>().SetPopUI(2, string.Format(Localization.Get("limitDungeon_FormatWeakWarm"), Localization.Get("skillPackage_tipMusou" + stageData.weakness)), null, null, delegate(GameObject obj, bool cofirm) {
						if (cofirm)
						{
							new RpcInststart(stageData).GetRequest();
						}
					});
				}
				else
				{
					new RpcInststart(stageData).GetRequest();
				}
			}
		}
		yield break;
	}
	
	private IEnumerator SendFromationCoroutine()
	{
		// Sends the current formation id for playMode and waits for the request to finish.
		var rpc = Profile.Instance.ComposeRpcSetFormation(playMode, curFormation.formationId);
		yield return Main.instance.StartCoroutine(rpc.GetRequestEnum());
		yield break;
	}
	
	/// <summary>
	/// Only the left panel needs redrawing; the change reaches the server through the dirty flag.
	/// </summary>
	public void SetMusou(int musouID)
	{
		curFormation.musouSkill = musouID;
		formationChanged = true;
		RefreshLeftPanel();
	}
	/// <summary>
	/// Raises the hero list above herosTop and the scroll bar to herosTop's depth, so both stay
	/// over the mask while waiting for a hero click.
	/// </summary>
	public void SetMask()
	{
		if (maskLayer != null)
		{
			maskLayer.gameObject.SetActive(true);
			heroList.GetComponent<UIPanel>().depth = herosTop.depth + 1;
			scrollBarPanel.depth = herosTop.depth;
			uiStatus = FightPrepareUIStatus.WaitForHeroClick;
		}
	}
	
	/// <summary>
	/// The neighbor is looked up in a freshly rebuilt display list; the first entry has no left
	/// neighbor and returns null.
	/// </summary>
	public UserHeroData GetLeftHero()
	{
		UserHeroData selected = instance.selectedHero;
		displayHeros = GetDisplayHeros();
		int selectedIndex = displayHeros.IndexOf(selected);
		if (selectedIndex == 0)
		{
			return null;
		}
		else
		{
			return displayHeros[selectedIndex - 1];
		}
	}
	
	/// <summary>
	/// The last entry has no right neighbor and returns null.
	/// </summary>
	public UserHeroData GetRightHero()
	{
		UserHeroData selected = instance.selectedHero;
		displayHeros = GetDisplayHeros();
		int selectedIndex = displayHeros.IndexOf(selected);
		if (selectedIndex == displayHeros.Count - 1)
		{
			return null;
		}
		else
		{
			return displayHeros[selectedIndex + 1];
		}
	}
	
	public void ClearMask()
	{
		// Depths go back relative to panel, undoing SetMask.
		heroList.GetComponent<UIPanel>().depth = panel.depth + 2;
		scrollBarPanel.depth = panel.depth + 1;
		
		if (maskLayer != null)
		{
			maskLayer.gameObject.SetActive(false);
		}
		uiStatus = FightPrepareUIStatus.WaitForChoose;
	}
	
	/// <summary>
	/// Only stage mode is handled. Sweep shows when the stage has at least three display stars and
	/// stage 10315 is passed, and then the power labels and store button are hidden in its place;
	/// the sweep count text is refreshed either way.
	/// </summary>
	public void CheckSweepShow()
	{
		bool isSweep = false;
		
		if (playMode != BattleMode.STAGE)
		{
			return;
		}
		
		isSweep = (stageData.GetDisplayStar() >= 3 && Profile.Instance.stagePassed(10315)) ? true : false;//大于等于3星，并且xueyuanji4关已经通关
		
		if (isSweep)
		{
			sweep.gameObject.SetActive(true);
			
			battleNum1.gameObject.SetActive(false);
			battleNum2.gameObject.SetActive(false);
			btnStore.gameObject.SetActive(false);
		}
		else
		{
			sweep.gameObject.SetActive(false);
			battleNum1.gameObject.SetActive(true);
			battleNum2.gameObject.SetActive(true);
			btnStore.gameObject.SetActive(true);
		}
		
		sweepTool.text = string.Format(Localization.Get("fightPrePare_sweepNum"), Profile.Instance.user.sweepNum);
	}
	
	private void SweepStart(int times)
	{
		if (playMode == BattleMode.STAGE)
		{
			// Energy is checked for all runs, so a 6-energy stage swept 10 times needs 60.
			if (Profile.Instance.user.GetCurEnergy() < stageData.energy * times)
			{
				UIManager.Open<PopUpUI>().SetPopUI(2, Localization.Get("buyEnergy_notEnough"), null, null, delegate (GameObject go, bool confirm)
				                                   {
					if (confirm)
					{
						Main.instance.StartCoroutine(Profile.Instance.BuyFullEnergy(delegate
						                                                            {
							new RpcStagesweep(stageData, times).GetRequest();
						}));
					}
				});
			}
			else if(Profile.Instance.user.sweepNum < times)
			{
				UIManager.Open<PopUpUI>().SetPopUI(2, Localization.Get("fightPerpare_sweepNotEnough"), null, null, delegate (GameObject go, bool confirm)
				                                   {
					if (confirm)
					{
						Main.instance.StartCoroutine(Profile.Instance.BuyFullEnergy(delegate
						                                                            {
							// After the purchase, the sweep only goes ahead if sweepNum now covers
							// times.
							if (Profile.Instance.user.sweepNum >= times)
							{
								new RpcStagesweep(stageData, times).GetRequest();
							}
							
						}));
					}
				});
			}
			else
			{
				new RpcStagesweep(stageData, times).GetRequest();
			}
		}
	}
	#endregion
}
