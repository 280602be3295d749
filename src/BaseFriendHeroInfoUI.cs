/*
 * Builds a detail screen for a friend's hero. Initialite loads a prefab under this object, looks
 * up each widget by its path into the public fields, wires two buttons to one click handler and
 * sets up a looping hero list on the right. The left area holds stat labels, a lethal skill, eight
 * passive skill slots and five equipment slots, and every slot repeats the same group of seven
 * widgets. The base Initialite runs last, once the fields are filled. The nested PanelHeroList
 * caches the two widgets found in each list cell GameObject, so later calls for the same cell skip
 * the path lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseFriendHeroInfoUI : UIBase
{
	/// <summary>
	/// Assigned from "LeftArea/BtnHeroInfo" in Initialite. If the lookup yields null,
	/// btnHeroInfoListener is never set and stays at its default.
	/// </summary>
	public UIZoomButton btnHeroInfo;
	/// <summary>
	/// Holds the NGUI listener attached to btnHeroInfo's GameObject. Its onClick is the hook that
	/// routes the click into ButtonClickHandler.
	/// </summary>
	public UIEventListener btnHeroInfoListener;
	public UILabel enforceValue;
	public UISprite jobTag;
	public UILabel jobValue;
	public UISprite element;
	public TipsHandler lethalSkill;
	public UITexture lethalSkillIcon;
	public UILabel skillName;
	/// <summary>
	/// The UIGroup that parents the eight passive skill slots, skillInfo1 through skillInfo8.
	/// </summary>
	public UIGroup passiveSkill;
	/// <summary>
	/// Starts the first passive skill slot. Each slot is an ItemRender followed by seven widgets:
	/// Frame, CollectionTag, CollectionTip, NumCount, StrengthenLevel, Star and StarCount. The
	/// widget suffix is one lower than the slot number, so slot 1 uses the unsuffixed names.
	/// </summary>
	public ItemRender skillInfo1;
	public UISprite frame;
	public UISprite collectionTag;
	public UILabel collectionTip;
	public UILabel numCount;
	public UILabel strengthenLevel;
	public Transform star;
	public UILabel starCount;
	/// <summary>
	/// Slot 2 uses suffix 1. For example, skillInfo2's frame is frame1, taken from
	/// "PassiveSkill/SkillInfo2/ItemInfo/Frame".
	/// </summary>
	public ItemRender skillInfo2;
	public UISprite frame1;
	public UISprite collectionTag1;
	public UILabel collectionTip1;
	public UILabel numCount1;
	public UILabel strengthenLevel1;
	public Transform star1;
	public UILabel starCount1;
	public ItemRender skillInfo3;
	public UISprite frame2;
	public UISprite collectionTag2;
	public UILabel collectionTip2;
	public UILabel numCount2;
	public UILabel strengthenLevel2;
	public Transform star2;
	public UILabel starCount2;
	public ItemRender skillInfo4;
	public UISprite frame3;
	public UISprite collectionTag3;
	public UILabel collectionTip3;
	public UILabel numCount3;
	public UILabel strengthenLevel3;
	public Transform star3;
	public UILabel starCount3;
	public ItemRender skillInfo5;
	public UISprite frame4;
	public UISprite collectionTag4;
	public UILabel collectionTip4;
	public UILabel numCount4;
	public UILabel strengthenLevel4;
	public Transform star4;
	public UILabel starCount4;
	/// <summary>
	/// Slot 6 uses suffix 5. The offset of one holds through skillInfo8, whose widgets end in 7.
	/// </summary>
	public ItemRender skillInfo6;
	public UISprite frame5;
	public UISprite collectionTag5;
	public UILabel collectionTip5;
	public UILabel numCount5;
	public UILabel strengthenLevel5;
	public Transform star5;
	public UILabel starCount5;
	public ItemRender skillInfo7;
	public UISprite frame6;
	public UISprite collectionTag6;
	public UILabel collectionTip6;
	public UILabel numCount6;
	public UILabel strengthenLevel6;
	public Transform star6;
	public UILabel starCount6;
	public ItemRender skillInfo8;
	public UISprite frame7;
	public UISprite collectionTag7;
	public UILabel collectionTip7;
	public UILabel numCount7;
	public UILabel strengthenLevel7;
	public Transform star7;
	public UILabel starCount7;
	/// <summary>
	/// The five stat labels come from the "Property" subtree of HeroDetailInfo. Each label has its
	/// own parent node named after the stat.
	/// </summary>
	public UILabel valueLife;
	public UILabel valueAttack;
	public UILabel valueSkilledAttack;
	public UILabel valueSkilledDefense;
	public UILabel valueDefense;
	public UILabel passiveSkillTitle;
	public UITexture backGround2;
	/// <summary>
	/// A UITextCounter rather than a plain UILabel. It is found under "PhotoInfo/Fight".
	/// </summary>
	public UITextCounter fightLabel;
	/// <summary>
	/// The UIPanel named Forward. It parents both the equipment group and the level tag.
	/// </summary>
	public UIPanel forward;
	public UIGroup equipInfo;
	/// <summary>
	/// The equipment slots carry on the suffix numbering from the passive skills. Weapon uses 8,
	/// cloth 9, head 10, ring 11 and belt 12, with the same seven widgets per slot.
	/// </summary>
	public ItemRender weapon;
	public UISprite frame8;
	public UISprite collectionTag8;
	public UILabel collectionTip8;
	public UILabel numCount8;
	public UILabel strengthenLevel8;
	public Transform star8;
	public UILabel starCount8;
	public ItemRender cloth;
	public UISprite frame9;
	public UISprite collectionTag9;
	public UILabel collectionTip9;
	public UILabel numCount9;
	public UILabel strengthenLevel9;
	public Transform star9;
	public UILabel starCount9;
	public ItemRender head;
	public UISprite frame10;
	public UISprite collectionTag10;
	public UILabel collectionTip10;
	public UILabel numCount10;
	public UILabel strengthenLevel10;
	public Transform star10;
	public UILabel starCount10;
	public ItemRender ring;
	public UISprite frame11;
	public UISprite collectionTag11;
	public UILabel collectionTip11;
	public UILabel numCount11;
	public UILabel strengthenLevel11;
	public Transform star11;
	public UILabel starCount11;
	public ItemRender belt;
	public UISprite frame12;
	public UISprite collectionTag12;
	public UILabel collectionTip12;
	public UILabel numCount12;
	public UILabel strengthenLevel12;
	public Transform star12;
	public UILabel starCount12;
	/// <summary>
	/// The level tag's transform, background sprite and text all sit under "Forward/LevelTag".
	/// </summary>
	public Transform levelTag;
	public UISprite levelBackGround;
	public UILabel levelInfo;
	/// <summary>
	/// Found at "PhotoInfo/HeroPanel" as a UIModelLoader.
	/// </summary>
	public UIModelLoader heroPanel;
	/// <summary>
	/// Filled from the label at "LeftArea/PhotoInfo/Name".
	/// </summary>
	public UILabel name;
	public AwardStar heroStar;
	/// <summary>
	/// Belongs to the right area. Its path, "RightArea/Scroll Bar", contains a space that must
	/// match the prefab exactly.
	/// </summary>
	public UIScrollBar scrollBar;
	public Transform packageInfo;
	/// <summary>
	/// A second button that shares ButtonClickHandler with btnHeroInfo. Its listener is set only
	/// when the lookup returns non-null.
	/// </summary>
	public UIZoomButton sortByLevel;
	public UIEventListener sortByLevelListener;
	/// <summary>
	/// The looping hero list. Initialite dereferences it with no null check, so the prefab must
	/// contain "RightArea/HeroList".
	/// </summary>
	public UILoopDraggablePanel heroList;

	/// <summary>
	/// Runs in a fixed order. First it loads the prefab, then it resolves each widget path relative
	/// to this transform and attaches the button and list handlers. Only after all of that does it
	/// hand off to the base Initialite. Every Find depends on the prefab already sitting under this
	/// transform.
	/// </summary>
	protected override void Initialite(HomeButtonType buttonType, string tips = null)
	{
		// Reads the transform once and reuses the local for the prefab load and all of the lookups
		// that follow.
		Transform thisTransform = transform;
		// Only a null assetId falls back to "Prefabs/Gui/FriendHeroInfoUI". Any other value is
		// passed on as the asset path unchanged. The prefab is loaded under thisTransform, which
		// is the root that every later path is resolved from.
		LoadUIPrefab(assetId == null ? "Prefabs/Gui/FriendHeroInfoUI" : assetId, thisTransform, false);
		// Initialite overwrites each public field by path lookup. Any value placed in these fields
		// before this method runs is replaced.
		this.btnHeroInfo = ObjectUtil.Find<UIZoomButton>("LeftArea/BtnHeroInfo", thisTransform);
		if (this.btnHeroInfo != null)
		{
			// NGUI's UIEventListener.Get returns the listener on that GameObject, adding one if
			// none exists.
			this.btnHeroInfoListener = UIEventListener.Get(this.btnHeroInfo.gameObject);
			// Plain assignment replaces any onClick delegate already on this listener instead of
			// adding to it. NGUI's VoidDelegate passes the clicked GameObject, which is how the
			// shared handler can tell this button from sortByLevel.
			this.btnHeroInfoListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		// The lookups in this block fill the hero detail column: enforce value, job tag and text,
		// element sprite, the lethal skill's tips handler, icon and name, and the passive skill
		// group.
		this.enforceValue = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Enforce/EnforceValue", thisTransform);
		this.jobTag = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/Job/JobTag", thisTransform);
		this.jobValue = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Job/JobValue", thisTransform);
		this.element = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/Job/Element", thisTransform);
		this.lethalSkill = ObjectUtil.Find<TipsHandler>("LeftArea/HeroDetailInfo/LethalSkill", thisTransform);
		// The icon sits two levels below LethalSkill, under LethalSkillInfo. The skill name, by
		// contrast, is a direct child of LethalSkill.
		this.lethalSkillIcon = ObjectUtil.Find<UITexture>("LeftArea/HeroDetailInfo/LethalSkill/LethalSkillInfo/LethalSkillIcon", thisTransform);
		this.skillName = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/LethalSkill/SkillName", thisTransform);
		this.passiveSkill = ObjectUtil.Find<UIGroup>("LeftArea/HeroDetailInfo/PassiveSkill", thisTransform);
		// Passive skill slot 1. The seven widget paths that follow start with
		// "SkillInfo1/ItemInfo", except StarCount, which is nested one level deeper under Star.
		this.skillInfo1 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1", thisTransform);
		this.frame = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/Frame", thisTransform);
		this.collectionTag = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/StrengthenLevel", thisTransform);
		this.star = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/Star", thisTransform);
		this.starCount = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo1/ItemInfo/Star/StarCount", thisTransform);
		// Slot 2 repeats slot 1's seven paths under SkillInfo2 and stores them in the fields with
		// suffix 1. Slots 3 to 8 follow the same pattern.
		this.skillInfo2 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2", thisTransform);
		this.frame1 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/Frame", thisTransform);
		this.collectionTag1 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip1 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount1 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel1 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/StrengthenLevel", thisTransform);
		this.star1 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/Star", thisTransform);
		this.starCount1 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo2/ItemInfo/Star/StarCount", thisTransform);
		this.skillInfo3 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3", thisTransform);
		this.frame2 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/Frame", thisTransform);
		this.collectionTag2 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip2 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount2 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel2 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/StrengthenLevel", thisTransform);
		this.star2 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/Star", thisTransform);
		this.starCount2 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo3/ItemInfo/Star/StarCount", thisTransform);
		this.skillInfo4 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4", thisTransform);
		this.frame3 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/Frame", thisTransform);
		this.collectionTag3 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip3 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount3 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel3 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/StrengthenLevel", thisTransform);
		this.star3 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/Star", thisTransform);
		this.starCount3 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo4/ItemInfo/Star/StarCount", thisTransform);
		this.skillInfo5 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5", thisTransform);
		this.frame4 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/Frame", thisTransform);
		this.collectionTag4 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip4 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount4 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel4 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/StrengthenLevel", thisTransform);
		this.star4 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/Star", thisTransform);
		this.starCount4 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo5/ItemInfo/Star/StarCount", thisTransform);
		this.skillInfo6 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6", thisTransform);
		this.frame5 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/Frame", thisTransform);
		this.collectionTag5 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip5 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount5 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel5 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/StrengthenLevel", thisTransform);
		this.star5 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/Star", thisTransform);
		this.starCount5 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo6/ItemInfo/Star/StarCount", thisTransform);
		this.skillInfo7 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7", thisTransform);
		this.frame6 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/Frame", thisTransform);
		this.collectionTag6 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip6 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount6 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel6 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/StrengthenLevel", thisTransform);
		this.star6 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/Star", thisTransform);
		this.starCount6 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo7/ItemInfo/Star/StarCount", thisTransform);
		this.skillInfo8 = ObjectUtil.Find<ItemRender>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8", thisTransform);
		this.frame7 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/Frame", thisTransform);
		this.collectionTag7 = ObjectUtil.Find<UISprite>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip7 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount7 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel7 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/StrengthenLevel", thisTransform);
		this.star7 = ObjectUtil.Find<Transform>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/Star", thisTransform);
		this.starCount7 = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkill/SkillInfo8/ItemInfo/Star/StarCount", thisTransform);
		// The property labels read from "Property/<Stat>/Value<Stat>". SkilledAttack and
		// SkilledDefense follow the same naming as Life, Attack and Defense.
		this.valueLife = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Property/Life/ValueLife", thisTransform);
		this.valueAttack = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Property/Attack/ValueAttack", thisTransform);
		this.valueSkilledAttack = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Property/SkilledAttack/ValueSkilledAttack", thisTransform);
		this.valueSkilledDefense = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Property/SkilledDefense/ValueSkilledDefense", thisTransform);
		this.valueDefense = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/Property/Defense/ValueDefense", thisTransform);
		// The passive skill title is a sibling of the PassiveSkill group, not a child of it.
		this.passiveSkillTitle = ObjectUtil.Find<UILabel>("LeftArea/HeroDetailInfo/PassiveSkillTitle", thisTransform);
		// The lookups from here move to the PhotoInfo subtree. It holds the background texture,
		// the fight counter and the Forward panel with equipment and level tag.
		this.backGround2 = ObjectUtil.Find<UITexture>("LeftArea/PhotoInfo/BackGround2", thisTransform);
		this.fightLabel = ObjectUtil.Find<UITextCounter>("LeftArea/PhotoInfo/Fight/FightLabel", thisTransform);
		this.forward = ObjectUtil.Find<UIPanel>("LeftArea/PhotoInfo/Forward", thisTransform);
		this.equipInfo = ObjectUtil.Find<UIGroup>("LeftArea/PhotoInfo/Forward/EquipInfo", thisTransform);
		// The weapon slot sits under "Forward/EquipInfo". Its widgets go into the fields with
		// suffix 8, continuing the numbering after the eight passive skill slots.
		this.weapon = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon", thisTransform);
		this.frame8 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/Frame", thisTransform);
		this.collectionTag8 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip8 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount8 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel8 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/StrengthenLevel", thisTransform);
		this.star8 = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/Star", thisTransform);
		this.starCount8 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon/ItemInfo/Star/StarCount", thisTransform);
		// Cloth, head, ring and belt repeat the weapon's seven-widget paths. Their suffixes are 9,
		// 10, 11 and 12 in that order.
		this.cloth = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth", thisTransform);
		this.frame9 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/Frame", thisTransform);
		this.collectionTag9 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip9 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount9 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel9 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/StrengthenLevel", thisTransform);
		this.star9 = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/Star", thisTransform);
		this.starCount9 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth/ItemInfo/Star/StarCount", thisTransform);
		this.head = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Head", thisTransform);
		this.frame10 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/Frame", thisTransform);
		this.collectionTag10 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip10 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount10 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel10 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/StrengthenLevel", thisTransform);
		this.star10 = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/Star", thisTransform);
		this.starCount10 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Head/ItemInfo/Star/StarCount", thisTransform);
		this.ring = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring", thisTransform);
		this.frame11 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/Frame", thisTransform);
		this.collectionTag11 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip11 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount11 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel11 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/StrengthenLevel", thisTransform);
		this.star11 = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/Star", thisTransform);
		this.starCount11 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring/ItemInfo/Star/StarCount", thisTransform);
		this.belt = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt", thisTransform);
		this.frame12 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/Frame", thisTransform);
		this.collectionTag12 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
		this.collectionTip12 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
		this.numCount12 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/NumCount", thisTransform);
		this.strengthenLevel12 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/StrengthenLevel", thisTransform);
		this.star12 = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/Star", thisTransform);
		this.starCount12 = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt/ItemInfo/Star/StarCount", thisTransform);
		// The level tag is read from "Forward/LevelTag". Its background sprite and info label are
		// children of it.
		this.levelTag = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/LevelTag", thisTransform);
		this.levelBackGround = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/Forward/LevelTag/LevelBackGround", thisTransform);
		this.levelInfo = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/LevelTag/LevelInfo", thisTransform);
		this.heroPanel = ObjectUtil.Find<UIModelLoader>("LeftArea/PhotoInfo/HeroPanel", thisTransform);
		this.name = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Name", thisTransform);
		// The hero star widget is nested under "StarLevel", so its path has one more level than
		// the name label.
		this.heroStar = ObjectUtil.Find<AwardStar>("LeftArea/PhotoInfo/StarLevel/HeroStar", thisTransform);
		this.scrollBar = ObjectUtil.Find<UIScrollBar>("RightArea/Scroll Bar", thisTransform);
		// PackageInfo is the parent of the sortByLevel button.
		this.packageInfo = ObjectUtil.Find<Transform>("RightArea/PackageInfo", thisTransform);
		this.sortByLevel = ObjectUtil.Find<UIZoomButton>("RightArea/PackageInfo/SortByLevel", thisTransform);
		// Same guarded wiring as btnHeroInfo. If the button is missing, sortByLevelListener keeps
		// its default and no click handler is attached.
		if (this.sortByLevel != null)
		{
			this.sortByLevelListener = UIEventListener.Get(this.sortByLevel.gameObject);
			this.sortByLevelListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		this.heroList = ObjectUtil.Find<UILoopDraggablePanel>("RightArea/HeroList", thisTransform);
		// The cell prefab path is set before the handlers are attached and before the base step
		// runs.
		this.heroList.PrefabPath = "Cell/FriendHeroInfoUI_HeroList_Cell";
		// Both list events use +=. Each call of Initialite therefore adds one more subscription to
		// each event, while the button onClick assignments above replace theirs.
		this.heroList.onContentUpdate += OnContentUpdate;
		this.heroList.onContentSelected += OnContentSelected;

		// Runs only after every field and handler above is in place.
		base.Initialite(buttonType, tips);
	}

	/// <summary>
	/// A static helper shared by all instances of the screen. It maps each list cell GameObject to
	/// the widgets inside it, so those widgets are looked up at most once per cell object.
	/// </summary>
	protected static class PanelHeroList
	{
		/// <summary>
		/// Keyed by cell GameObject reference. Because the dictionary is static, it outlives any
		/// one screen instance and holds entries from every cell passed to Get.
		/// </summary>
		static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
		/// <summary>
		/// The struct holds two references found in a cell. It is a value type, so Get hands back a
		/// copy. Assigning a field on that copy does not change the cached entry, but the
		/// components it points to are shared.
		/// </summary>
		public struct Cell
		{
			public Transform ElementInfo;
			public UILabel HostName;
		}

		/// <summary>
		/// Returns the cached widgets for a cell, building and storing them on first sight. The
		/// cell must not be null, because Dictionary.ContainsKey throws ArgumentNullException on a
		/// null key.
		/// </summary>
		public static Cell Get(GameObject cell)
		{
			// A cell already seen is answered from the cache. This costs two dictionary lookups,
			// ContainsKey and the indexer, and no path searches.
			if (CellDict.ContainsKey(cell)) {
				return CellDict[cell];
			}
			Transform thisTransform = cell.transform;
			Cell retCell = new Cell();
			// Both paths are relative to the cell's own transform. HostName sits three levels
			// below the cell, under "ElementInfo/HostInfo".
			retCell.ElementInfo = ObjectUtil.Find<Transform>("ElementInfo", thisTransform);
			retCell.HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", thisTransform);
			// The entry is stored before returning, so a second Get for the same GameObject takes
			// the early return. Whatever these two lookups yielded is kept and not searched again
			// for that object.
			CellDict[cell] = retCell;
			return retCell;
		}
	}
}
