/*
 * Builds the main screen's UI by loading a prefab under this object's transform and binding its
 * parts to public fields by hierarchy path. The parts are grouped by screen anchor: the bottom
 * function bar, the left column, the top money bar and message panel, the top-left player info,
 * the right menu, the team display and the model camera. Every button that is found gets an NGUI
 * UIEventListener whose onClick is set to the one shared ButtonClickHandler, so telling buttons
 * apart happens there rather than in per-button handlers. Count badges pair a TweenScale node with
 * a child UILabel. Initialite does all the binding in one pass and hands off to the base class
 * only at the end.
 */
using UnityEngine;
using Object=UnityEngine.Object;

public class BaseMainUI : UIBase
{
	/// <summary>
	/// Bottom anchor fields hold the function grid and its buttons, each with an optional count
	/// badge and lock sprite nested beneath it.
	/// </summary>
	public UIAnchor bottomAnchor;
	public UIGrid funGrp;
	public UIZoomButton btnAdventure;
	/// <summary>
	/// This listener field, like every other one here, stays null when its button is not found,
	/// because Initialite assigns it only inside that button's null check.
	/// </summary>
	public UIEventListener btnAdventureListener;
	/// <summary>
	/// Badge fields such as this one hold the TweenScale on the count node itself, while the paired
	/// label is a child of that node.
	/// </summary>
	public TweenScale adventureCount;
	public UILabel adventureCountLabel;
	public UISprite adventureLock;
	public UIZoomButton btnActivity;
	public UIEventListener btnActivityListener;
	public UISprite activityLock;
	public TweenScale activityCount;
	public UILabel activityCountLabel;
	public UIZoomButton btnAdvance;
	public UIEventListener btnAdvanceListener;
	/// <summary>
	/// Left anchor fields cover the store, three transform buttons and the dock button. Each
	/// transform button has a child named TransformCount, so only the full path tells their badges
	/// apart.
	/// </summary>
	public UIAnchor leftAnchor;
	public UIZoomButton btnStore;
	public UIEventListener btnStoreListener;
	public UIZoomButton btnTransform;
	public UIEventListener btnTransformListener;
	public UISprite transformLock;
	public TweenScale transformCount;
	public UILabel transformCountLabel;
	public UIZoomButton btnTransform1;
	public UIEventListener btnTransform1Listener;
	public TweenScale transformCount1;
	public UILabel transformCountLabel1;
	public UIZoomButton btnTransform2;
	public UIEventListener btnTransform2Listener;
	public TweenScale transformCount2;
	public UILabel transformCountLabel2;
	public UIZoomButton btnDock;
	public UIEventListener btnDockListener;
	public UISprite dockTag;
	/// <summary>
	/// Money bar fields come from Top/TopLeftAnchor, which is a different node from the root-level
	/// TopLeftAnchor bound to topLeftAnchor.
	/// </summary>
	public Transform moneyBar;
	public Transform curCrossIcon;
	/// <summary>
	/// The four crossIcon sprites share one child name and differ only in their parent cell,
	/// Cell0(default) through Cell3. Each cell also has its own numbered name label.
	/// </summary>
	public UISprite crossIcon;
	public UILabel curLabelName0;
	public UISprite crossIcon1;
	public UILabel curLabelName1;
	public UISprite crossIcon2;
	public UILabel curLabelName2;
	public UISprite crossIcon3;
	public UILabel curLabelName3;
	public Transform curMoney;
	/// <summary>
	/// Diamond, gold and heart amounts are UITextCounter components, while the energy amount and
	/// its timer are plain UILabels.
	/// </summary>
	public UITextCounter labelDiamond;
	public UIZoomButton btnDiamond;
	public UIEventListener btnDiamondListener;
	public UILabel labelEnergy;
	public UIZoomButton btnEnergy;
	public UIEventListener btnEnergyListener;
	public UILabel labelEnergyTime;
	public UIZoomButton btnGold;
	public UIEventListener btnGoldListener;
	public UITextCounter labelGold;
	public Transform heart;
	public UITextCounter labelHeart;
	public UILabel titleLabel;
	public UISprite topBkg;
	/// <summary>
	/// Top-right fields hold the return button and a message panel with chat, config and letter
	/// buttons. The letter badge is a UIPanel, unlike the TweenScale badges used elsewhere.
	/// </summary>
	public UIAnchor topRightAnchor;
	public UIZoomButton btnReturn;
	public UIEventListener btnReturnListener;
	public Transform messagePanel;
	public UIZoomButton btnChat;
	public UIEventListener btnChatListener;
	public UIZoomButton btnConfig;
	public UIEventListener btnConfigListener;
	public UIZoomButton btnLetter;
	public UIEventListener btnLetterListener;
	public UIPanel letterCount;
	public UILabel letterCountLabel;
	/// <summary>
	/// Root-level top-left fields hold the login reward and treasure buttons, the fight value and
	/// the clickable level block with its badge, background and three tag sprites. They also hold
	/// the name and notice labels, the VIP and group buttons, and five test buttons.
	/// </summary>
	public UIAnchor topLeftAnchor;
	public UIZoomButton btnLoginAward;
	public UIEventListener btnLoginAwardListener;
	public UIZoomButton btnTreasure;
	public UIEventListener btnTreasureListener;
	public UITextCounter fightLabel;
	public UIZoomButton level;
	public UIEventListener levelListener;
	public TweenScale vTSCounter;
	public UILabel vTSCountLabel;
	public UISprite levelBkg;
	public UISprite levelTag0;
	public UISprite levelTag1;
	public UISprite levelTag2;
	public UILabel nameLabel;
	public UILabel noticeLabel;
	public UIZoomButton btnVip;
	public UIEventListener btnVipListener;
	public UISprite vipBkg;
	public UIZoomButton btnGroup;
	public UIEventListener btnGroupListener;
	public UIZoomButton testButton;
	public UIEventListener testButtonListener;
	public UIZoomButton testButton2;
	public UIEventListener testButton2Listener;
	public UIZoomButton testButton3;
	public UIEventListener testButton3Listener;
	public UIZoomButton testButton4;
	public UIEventListener testButton4Listener;
	public UIZoomButton testButton5;
	public UIEventListener testButton5Listener;
	/// <summary>
	/// Right anchor fields all sit under RightAnchor/MyHomeRight: the achievement, equip, friend,
	/// hero, illustration and skill buttons, together with their badges.
	/// </summary>
	public UIAnchor rightAnchor;
	public Transform myHomeRight;
	public UIZoomButton btnAchievement;
	public UIEventListener btnAchievementListener;
	public TweenScale achieveCount;
	/// <summary>
	/// This sprite is a child of the AchieveCount badge node rather than of the button itself.
	/// </summary>
	public UISprite achievementBkg;
	public UILabel achievementCountLabel;
	public UIZoomButton btnEquip;
	public UIEventListener btnEquipListener;
	public TweenScale equipCount;
	public UILabel equipCountLabel;
	public UIZoomButton btnFriend;
	public UIEventListener btnFriendListener;
	public TweenScale friendCount;
	public UILabel friendCountLabel;
	public UIZoomButton btnHero;
	public UIEventListener btnHeroListener;
	public TweenScale heroCount;
	public UILabel heroCountLabel;
	public UIZoomButton btnIllustration;
	public UIEventListener btnIllustrationListener;
	public UISprite background;
	public TweenScale collectionCount;
	public UILabel collectionCountLabel;
	public UIZoomButton btnSkill;
	public UIEventListener btnSkillListener;
	public TweenScale skillCount;
	public UILabel skillCountLabel;
	/// <summary>
	/// The team group and the name labels of its Hero0 and Hero2 children; both labels are found
	/// through a child named LabelName.
	/// </summary>
	public UIGroup team;
	public UILabel labelName;
	public UILabel labelName1;
	public Camera modelCamera;
	/// <summary>
	/// Loads the prefab, then resolves each part by a slash-separated path relative to this
	/// transform, wiring clicks as it goes. Because every path is relative and spelled out here,
	/// renaming or moving a node in the prefab means changing the matching string here. Without
	/// that change, the field or its click wiring would be skipped.
	/// </summary>
	protected override void  Initialite(HomeButtonType buttonType, string tips = null)
	{
		Transform uiTransform = transform;
		// A non-null assetId selects a different prefab; otherwise the default MainUI prefab path
		// is used. In either case, the paths below must match the hierarchy of whichever prefab is
		// loaded.
		LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/MainUI", uiTransform, false);
		bottomAnchor = ObjectUtil.Find<UIAnchor>("BottomAnchor", uiTransform);
		funGrp = ObjectUtil.Find<UIGrid>("BottomAnchor/FunGrp", uiTransform);
		btnAdventure = ObjectUtil.Find<UIZoomButton>("BottomAnchor/FunGrp/BtnAdventure", uiTransform);
		// Buttons are null-checked before wiring because UIEventListener.Get needs the button's
		// gameObject. Other elements are stored as found, with no check.
		if (btnAdventure != null)
		{
			// UIEventListener.Get returns the listener already on the object or adds one.
			// Assigning onClick with = replaces any earlier click handler on that listener instead
			// of adding to it.
			btnAdventureListener = UIEventListener.Get(btnAdventure.gameObject);
			btnAdventureListener.onClick = ButtonClickHandler;
		}

		adventureCount = ObjectUtil.Find<TweenScale>("BottomAnchor/FunGrp/BtnAdventure/AdventureCount", uiTransform);
		adventureCountLabel = ObjectUtil.Find<UILabel>("BottomAnchor/FunGrp/BtnAdventure/AdventureCount/AdventureCountLabel", uiTransform);
		adventureLock = ObjectUtil.Find<UISprite>("BottomAnchor/FunGrp/BtnAdventure/AdventureLock", uiTransform);
		btnActivity = ObjectUtil.Find<UIZoomButton>("BottomAnchor/FunGrp/BtnActivity", uiTransform);
		if (btnActivity != null)
		{
			btnActivityListener = UIEventListener.Get(btnActivity.gameObject);
			btnActivityListener.onClick = ButtonClickHandler;
		}

		activityLock = ObjectUtil.Find<UISprite>("BottomAnchor/FunGrp/BtnActivity/ActivityLock", uiTransform);
		activityCount = ObjectUtil.Find<TweenScale>("BottomAnchor/FunGrp/BtnActivity/ActivityCount", uiTransform);
		activityCountLabel = ObjectUtil.Find<UILabel>("BottomAnchor/FunGrp/BtnActivity/ActivityCount/ActivityCountLabel", uiTransform);
		// BtnAdvance has no badge or lock node bound, so only its button and listener are set
		// here.
		btnAdvance = ObjectUtil.Find<UIZoomButton>("BottomAnchor/FunGrp/BtnAdvance", uiTransform);
		if (btnAdvance != null)
		{
			btnAdvanceListener = UIEventListener.Get(btnAdvance.gameObject);
			btnAdvanceListener.onClick = ButtonClickHandler;
		}

		leftAnchor = ObjectUtil.Find<UIAnchor>("LeftAnchor", uiTransform);
		btnStore = ObjectUtil.Find<UIZoomButton>("LeftAnchor/BtnStore", uiTransform);
		if (btnStore != null)
		{
			btnStoreListener = UIEventListener.Get(btnStore.gameObject);
			btnStoreListener.onClick = ButtonClickHandler;
		}

		btnTransform = ObjectUtil.Find<UIZoomButton>("LeftAnchor/BtnTransform", uiTransform);
		if (btnTransform != null)
		{
			btnTransformListener = UIEventListener.Get(btnTransform.gameObject);
			btnTransformListener.onClick = ButtonClickHandler;
		}

		transformLock = ObjectUtil.Find<UISprite>("LeftAnchor/BtnTransform/TransformLock", uiTransform);
		transformCount = ObjectUtil.Find<TweenScale>("LeftAnchor/BtnTransform/TransformCount", uiTransform);
		transformCountLabel = ObjectUtil.Find<UILabel>("LeftAnchor/BtnTransform/TransformCount/TransformCountLabel", uiTransform);
		btnTransform1 = ObjectUtil.Find<UIZoomButton>("LeftAnchor/BtnTransform1", uiTransform);
		if (btnTransform1 != null)
		{
			btnTransform1Listener = UIEventListener.Get(btnTransform1.gameObject);
			btnTransform1Listener.onClick = ButtonClickHandler;
		}

		// These use the same child names as the first transform button's badge and are told apart
		// only by the BtnTransform1 parent; the next button's badge is likewise told apart by
		// BtnTransform2.
		transformCount1 = ObjectUtil.Find<TweenScale>("LeftAnchor/BtnTransform1/TransformCount", uiTransform);
		transformCountLabel1 = ObjectUtil.Find<UILabel>("LeftAnchor/BtnTransform1/TransformCount/TransformCountLabel", uiTransform);
		btnTransform2 = ObjectUtil.Find<UIZoomButton>("LeftAnchor/BtnTransform2", uiTransform);
		if (btnTransform2 != null)
		{
			btnTransform2Listener = UIEventListener.Get(btnTransform2.gameObject);
			btnTransform2Listener.onClick = ButtonClickHandler;
		}

		transformCount2 = ObjectUtil.Find<TweenScale>("LeftAnchor/BtnTransform2/TransformCount", uiTransform);
		transformCountLabel2 = ObjectUtil.Find<UILabel>("LeftAnchor/BtnTransform2/TransformCount/TransformCountLabel", uiTransform);
		// The dock button carries a DockTag sprite instead of a count badge.
		btnDock = ObjectUtil.Find<UIZoomButton>("LeftAnchor/BtnDock", uiTransform);
		if (btnDock != null)
		{
			btnDockListener = UIEventListener.Get(btnDock.gameObject);
			btnDockListener.onClick = ButtonClickHandler;
		}

		dockTag = ObjectUtil.Find<UISprite>("LeftAnchor/BtnDock/DockTag", uiTransform);
		// From here the paths run through Top/TopLeftAnchor, not the root-level TopLeftAnchor that
		// is bound later.
		moneyBar = ObjectUtil.Find<Transform>("Top/TopLeftAnchor/MoneyBar", uiTransform);
		curCrossIcon = ObjectUtil.Find<Transform>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon", uiTransform);
		// Cell0 carries the literal "(default)" suffix in its name, so its path does not follow
		// the plain Cell1 to Cell3 pattern.
		crossIcon = ObjectUtil.Find<UISprite>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell0(default)/crossIcon", uiTransform);
		curLabelName0 = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell0(default)/CurLabelName0", uiTransform);
		crossIcon1 = ObjectUtil.Find<UISprite>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell1/crossIcon", uiTransform);
		curLabelName1 = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell1/CurLabelName1", uiTransform);
		crossIcon2 = ObjectUtil.Find<UISprite>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell2/crossIcon", uiTransform);
		curLabelName2 = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell2/CurLabelName2", uiTransform);
		crossIcon3 = ObjectUtil.Find<UISprite>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell3/crossIcon", uiTransform);
		curLabelName3 = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/CurCrossIcon/Cell3/CurLabelName3", uiTransform);
		curMoney = ObjectUtil.Find<Transform>("Top/TopLeftAnchor/MoneyBar/CurMoney", uiTransform);
		labelDiamond = ObjectUtil.Find<UITextCounter>("Top/TopLeftAnchor/MoneyBar/CurMoney/Diamond/LabelDiamond", uiTransform);
		btnDiamond = ObjectUtil.Find<UIZoomButton>("Top/TopLeftAnchor/MoneyBar/CurMoney/Diamond/BtnDiamond", uiTransform);
		if (btnDiamond != null)
		{
			btnDiamondListener = UIEventListener.Get(btnDiamond.gameObject);
			btnDiamondListener.onClick = ButtonClickHandler;
		}

		labelEnergy = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/CurMoney/Energy/LabelEnergy", uiTransform);
		btnEnergy = ObjectUtil.Find<UIZoomButton>("Top/TopLeftAnchor/MoneyBar/CurMoney/Energy/BtnEnergy", uiTransform);
		if (btnEnergy != null)
		{
			btnEnergyListener = UIEventListener.Get(btnEnergy.gameObject);
			btnEnergyListener.onClick = ButtonClickHandler;
		}

		// The energy timer label sits beside the energy amount under the same Energy node.
		labelEnergyTime = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/CurMoney/Energy/LabelEnergyTime", uiTransform);
		btnGold = ObjectUtil.Find<UIZoomButton>("Top/TopLeftAnchor/MoneyBar/CurMoney/Gold/BtnGold", uiTransform);
		if (btnGold != null)
		{
			btnGoldListener = UIEventListener.Get(btnGold.gameObject);
			btnGoldListener.onClick = ButtonClickHandler;
		}

		labelGold = ObjectUtil.Find<UITextCounter>("Top/TopLeftAnchor/MoneyBar/CurMoney/Gold/LabelGold", uiTransform);
		heart = ObjectUtil.Find<Transform>("Top/TopLeftAnchor/MoneyBar/CurMoney/Heart", uiTransform);
		labelHeart = ObjectUtil.Find<UITextCounter>("Top/TopLeftAnchor/MoneyBar/CurMoney/Heart/LabelHeart", uiTransform);
		// The title label and top background belong to the top-left money-bar area, not to the
		// top-right anchor.
		titleLabel = ObjectUtil.Find<UILabel>("Top/TopLeftAnchor/MoneyBar/TitleLabel", uiTransform);
		topBkg = ObjectUtil.Find<UISprite>("Top/TopLeftAnchor/TopBkg", uiTransform);
		topRightAnchor = ObjectUtil.Find<UIAnchor>("Top/TopRightAnchor", uiTransform);
		btnReturn = ObjectUtil.Find<UIZoomButton>("Top/TopRightAnchor/BtnReturn", uiTransform);
		if (btnReturn != null)
		{
			btnReturnListener = UIEventListener.Get(btnReturn.gameObject);
			btnReturnListener.onClick = ButtonClickHandler;
		}

		// The message panel groups the chat, config and letter buttons. Each gets its own
		// listener, but all share the click handler.
		messagePanel = ObjectUtil.Find<Transform>("Top/TopRightAnchor/MessagePanel", uiTransform);
		btnChat = ObjectUtil.Find<UIZoomButton>("Top/TopRightAnchor/MessagePanel/BtnChat", uiTransform);
		if (btnChat != null)
		{
			btnChatListener = UIEventListener.Get(btnChat.gameObject);
			btnChatListener.onClick = ButtonClickHandler;
		}

		btnConfig = ObjectUtil.Find<UIZoomButton>("Top/TopRightAnchor/MessagePanel/BtnConfig", uiTransform);
		if (btnConfig != null)
		{
			btnConfigListener = UIEventListener.Get(btnConfig.gameObject);
			btnConfigListener.onClick = ButtonClickHandler;
		}

		btnLetter = ObjectUtil.Find<UIZoomButton>("Top/TopRightAnchor/MessagePanel/BtnLetter", uiTransform);
		if (btnLetter != null)
		{
			btnLetterListener = UIEventListener.Get(btnLetter.gameObject);
			btnLetterListener.onClick = ButtonClickHandler;
		}

		letterCount = ObjectUtil.Find<UIPanel>("Top/TopRightAnchor/MessagePanel/BtnLetter/LetterCount", uiTransform);
		letterCountLabel = ObjectUtil.Find<UILabel>("Top/TopRightAnchor/MessagePanel/BtnLetter/LetterCount/LetterCountLabel", uiTransform);
		// This is the root-level TopLeftAnchor, separate from the Top/TopLeftAnchor used for the
		// money bar.
		topLeftAnchor = ObjectUtil.Find<UIAnchor>("TopLeftAnchor", uiTransform);
		btnLoginAward = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/BtnLoginAward", uiTransform);
		if (btnLoginAward != null)
		{
			btnLoginAwardListener = UIEventListener.Get(btnLoginAward.gameObject);
			btnLoginAwardListener.onClick = ButtonClickHandler;
		}

		btnTreasure = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/BtnTreasure", uiTransform);
		if (btnTreasure != null)
		{
			btnTreasureListener = UIEventListener.Get(btnTreasure.gameObject);
			btnTreasureListener.onClick = ButtonClickHandler;
		}

		// The fight value is a UITextCounter, like the currency amounts, rather than a plain
		// UILabel.
		fightLabel = ObjectUtil.Find<UITextCounter>("TopLeftAnchor/Fight/FightLabel", uiTransform);
		// The level block is a UIZoomButton, and its clicks go to the same ButtonClickHandler as
		// every other button.
		level = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/Level", uiTransform);
		if (level != null)
		{
			levelListener = UIEventListener.Get(level.gameObject);
			levelListener.onClick = ButtonClickHandler;
		}

		vTSCounter = ObjectUtil.Find<TweenScale>("TopLeftAnchor/Level/VTSCounter", uiTransform);
		vTSCountLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Level/VTSCounter/VTSCountLabel", uiTransform);
		levelBkg = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/LevelBkg", uiTransform);
		// The three level tag sprites are bound one by one by numbered name; nothing here decides
		// which of them is shown.
		levelTag0 = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/levelTag0", uiTransform);
		levelTag1 = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/levelTag1", uiTransform);
		levelTag2 = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/levelTag2", uiTransform);
		nameLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Level/Name/NameLabel", uiTransform);
		noticeLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Notice/NoticeLabel", uiTransform);
		// The VIP button has its background sprite, VipBkg, nested beneath it.
		btnVip = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/BtnVip", uiTransform);
		if (btnVip != null)
		{
			btnVipListener = UIEventListener.Get(btnVip.gameObject);
			btnVipListener.onClick = ButtonClickHandler;
		}

		vipBkg = ObjectUtil.Find<UISprite>("TopLeftAnchor/BtnVip/VipBkg", uiTransform);
		btnGroup = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/BtnGroup", uiTransform);
		if (btnGroup != null)
		{
			btnGroupListener = UIEventListener.Get(btnGroup.gameObject);
			btnGroupListener.onClick = ButtonClickHandler;
		}

		// The five test buttons are wired exactly like the others, so ButtonClickHandler receives
		// their clicks too.
		testButton = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/TestButton", uiTransform);
		if (testButton != null)
		{
			testButtonListener = UIEventListener.Get(testButton.gameObject);
			testButtonListener.onClick = ButtonClickHandler;
		}

		testButton2 = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/TestButton2", uiTransform);
		if (testButton2 != null)
		{
			testButton2Listener = UIEventListener.Get(testButton2.gameObject);
			testButton2Listener.onClick = ButtonClickHandler;
		}

		testButton3 = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/TestButton3", uiTransform);
		if (testButton3 != null)
		{
			testButton3Listener = UIEventListener.Get(testButton3.gameObject);
			testButton3Listener.onClick = ButtonClickHandler;
		}

		testButton4 = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/TestButton4", uiTransform);
		if (testButton4 != null)
		{
			testButton4Listener = UIEventListener.Get(testButton4.gameObject);
			testButton4Listener.onClick = ButtonClickHandler;
		}

		testButton5 = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/TestButton5", uiTransform);
		if (testButton5 != null)
		{
			testButton5Listener = UIEventListener.Get(testButton5.gameObject);
			testButton5Listener.onClick = ButtonClickHandler;
		}

		rightAnchor = ObjectUtil.Find<UIAnchor>("RightAnchor", uiTransform);
		myHomeRight = ObjectUtil.Find<Transform>("RightAnchor/MyHomeRight", uiTransform);
		btnAchievement = ObjectUtil.Find<UIZoomButton>("RightAnchor/MyHomeRight/BtnAchievement", uiTransform);
		if (btnAchievement != null)
		{
			btnAchievementListener = UIEventListener.Get(btnAchievement.gameObject);
			btnAchievementListener.onClick = ButtonClickHandler;
		}

		achieveCount = ObjectUtil.Find<TweenScale>("RightAnchor/MyHomeRight/BtnAchievement/AchieveCount", uiTransform);
		// AchievementBkg is reached through AchieveCount, whereas the illustration button's
		// Background sprite sits directly under its button.
		achievementBkg = ObjectUtil.Find<UISprite>("RightAnchor/MyHomeRight/BtnAchievement/AchieveCount/AchievementBkg", uiTransform);
		achievementCountLabel = ObjectUtil.Find<UILabel>("RightAnchor/MyHomeRight/BtnAchievement/AchieveCount/AchievementCountLabel", uiTransform);
		btnEquip = ObjectUtil.Find<UIZoomButton>("RightAnchor/MyHomeRight/BtnEquip", uiTransform);
		if (btnEquip != null)
		{
			btnEquipListener = UIEventListener.Get(btnEquip.gameObject);
			btnEquipListener.onClick = ButtonClickHandler;
		}

		equipCount = ObjectUtil.Find<TweenScale>("RightAnchor/MyHomeRight/BtnEquip/EquipCount", uiTransform);
		equipCountLabel = ObjectUtil.Find<UILabel>("RightAnchor/MyHomeRight/BtnEquip/EquipCount/EquipCountLabel", uiTransform);
		btnFriend = ObjectUtil.Find<UIZoomButton>("RightAnchor/MyHomeRight/BtnFriend", uiTransform);
		if (btnFriend != null)
		{
			btnFriendListener = UIEventListener.Get(btnFriend.gameObject);
			btnFriendListener.onClick = ButtonClickHandler;
		}

		friendCount = ObjectUtil.Find<TweenScale>("RightAnchor/MyHomeRight/BtnFriend/FriendCount", uiTransform);
		friendCountLabel = ObjectUtil.Find<UILabel>("RightAnchor/MyHomeRight/BtnFriend/FriendCount/FriendCountLabel", uiTransform);
		btnHero = ObjectUtil.Find<UIZoomButton>("RightAnchor/MyHomeRight/BtnHero", uiTransform);
		if (btnHero != null)
		{
			btnHeroListener = UIEventListener.Get(btnHero.gameObject);
			btnHeroListener.onClick = ButtonClickHandler;
		}

		heroCount = ObjectUtil.Find<TweenScale>("RightAnchor/MyHomeRight/BtnHero/HeroCount", uiTransform);
		heroCountLabel = ObjectUtil.Find<UILabel>("RightAnchor/MyHomeRight/BtnHero/HeroCount/HeroCountLabel", uiTransform);
		btnIllustration = ObjectUtil.Find<UIZoomButton>("RightAnchor/MyHomeRight/BtnIllustration", uiTransform);
		if (btnIllustration != null)
		{
			btnIllustrationListener = UIEventListener.Get(btnIllustration.gameObject);
			btnIllustrationListener.onClick = ButtonClickHandler;
		}

		// The illustration button's badge node is named CollectionCount, which does not match the
		// button's name.
		background = ObjectUtil.Find<UISprite>("RightAnchor/MyHomeRight/BtnIllustration/Background", uiTransform);
		collectionCount = ObjectUtil.Find<TweenScale>("RightAnchor/MyHomeRight/BtnIllustration/CollectionCount", uiTransform);
		collectionCountLabel = ObjectUtil.Find<UILabel>("RightAnchor/MyHomeRight/BtnIllustration/CollectionCount/CollectionCountLabel", uiTransform);
		btnSkill = ObjectUtil.Find<UIZoomButton>("RightAnchor/MyHomeRight/BtnSkill", uiTransform);
		if (btnSkill != null)
		{
			btnSkillListener = UIEventListener.Get(btnSkill.gameObject);
			btnSkillListener.onClick = ButtonClickHandler;
		}

		skillCount = ObjectUtil.Find<TweenScale>("RightAnchor/MyHomeRight/BtnSkill/SkillCount", uiTransform);
		skillCountLabel = ObjectUtil.Find<UILabel>("RightAnchor/MyHomeRight/BtnSkill/SkillCount/SkillCountLabel", uiTransform);
		// Hero0 and Hero2 each contain a child named LabelName; the parent in the path decides
		// which label each field receives.
		team = ObjectUtil.Find<UIGroup>("Team", uiTransform);
		labelName = ObjectUtil.Find<UILabel>("Team/Hero0/LabelName", uiTransform);
		labelName1 = ObjectUtil.Find<UILabel>("Team/Hero2/LabelName", uiTransform);
		// The Camera component is found inside this UI hierarchy, at the root-level ModelCamera
		// node.
		modelCamera = ObjectUtil.Find<Camera>("ModelCamera", uiTransform);
		// Runs last, after every field and listener has been set, and passes buttonType and tips
		// through as received.
		base.Initialite(buttonType, tips);
	}
}
