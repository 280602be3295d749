/*
 * Shows a detail popup for one mystery-store slot and sends its purchase. A caller opens the
 * popup, then calls SetGoodsInfo to copy the goods' category, id, count, shop entry and slot index
 * into fields, then calls InitUI, which reads those fields, so that order is required. InitUI
 * picks the panel to show (description, equipment or hero) from the category and fills titles and
 * stats from static data fetched by GetData. The exchange button checks the price and starts the
 * buy request. SetSellOutStatus and GetCost update the cached profile by slot index and badge
 * kind.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

public class MysteryStoreItemUI : BaseMysteryStoreItemUI, IModal
{

	/// <summary>
	/// Category that GetData records for the goods it last looked up.
	/// </summary>
	public enum GoodsType
	{
		userData,
		equip,
		skill,
		hero
	};
	public GoodsType goodsType;
	/// <summary>
	/// Set while the popup is alive so store renders can reach it right after opening it; cleared
	/// in Terminate, so it is null when no popup is open.
	/// </summary>
	public static MysteryStoreItemUI instance;
	private UserMysteryData userMysteryData;
	GoodsInfoData goodsInfoData;
	
	/// <summary>
	/// Filled by SetGoodsInfo from the goods entry; type selects the branch in GetData and InitUI,
	/// and index is the store slot number that SetSellOutStatus handles for values 1 to 8.
	/// </summary>
	public int type;
	public int id;
	public int num;
	public int index;
	
	/// <summary>
	/// Localization keys for equipment slots; InitUI indexes this with slot - 1, so slot 1 maps to
	/// the first key and only slots 1 to 5 are inside the array.
	/// </summary>
	private readonly string[] EquipTypeNames = { "equipPackage_weapon", "equipPackage_ring", "equipPackage_helmet", "equipPackage_cloth", "equipPackage_belt" };
	
	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}

	protected override void ButtonClickHandler(GameObject go)
	{
		base.ButtonClickHandler(go);
		if (go == btnClose.gameObject) {
			UIManager.Close<MysteryStoreItemUI>();
		} else if (go == btnExchange.gameObject) {
			// The price is checked in the user-category currency given by buyType. On success the
			// buy request runs as a coroutine on this popup; on failure a message pops up and this
			// popup closes.
			if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, goodsInfoData.buyType, goodsInfoData.price, false))
			{

				StartCoroutine(BuyGoods(goodsInfoData));
			}else{
				PopUpUI tmpPop = UIManager.Open<PopUpUI>();
				tmpPop.SetPopUI(Localization.Get("mysteryStore_lessbadge"));
				UIManager.Close<MysteryStoreItemUI>();
			}
		}
	}

	/// <summary>
	/// Fetches the data object for the current type and id and records the matching GoodsType as a
	/// side effect. Equipment, skill and hero come from StaticData dictionaries indexed directly,
	/// so an unknown id throws; user items are built on the spot from type, id and num. Any other
	/// type returns null and leaves goodsType unchanged.
	/// </summary>
	private Data GetData()
	{
		if (type == UserItemDataBase.CATEGORY_EQUIP)
		{
			goodsType = GoodsType.equip;
			Data tmp = StaticData.Instance.EquipInfoDataDictionary[id];
			return tmp as EquipInfoData;
		}
		else if (type == UserItemDataBase.CATEGORY_SKILL)
		{
			goodsType = GoodsType.skill;
			Data tmp = StaticData.Instance.SkillInfoDataDictionary[id];
			return tmp as SkillInfoData;
		}
		else if (type == UserItemDataBase.CATEGORY_USER)
		{
			goodsType = GoodsType.userData;
			Data tmp = UserItemData.CreateFrom(type,id,num);
			return tmp as UserItemData;
		}
		else if (type == UserItemDataBase.CATEGORY_HERO)
		{
			goodsType = GoodsType.hero;
			Data tmp = StaticData.Instance.HeroInfoDataDictionary[id];
			return tmp as HeroInfoData;
		}
		
		return null;
	}
	
	public void InitUI()
	{
		
		// Each branch toggles the three panels so only the one for this category is visible, then
		// fills the titles; itemInfo shows the mystery entry except for heroes, where it gets the
		// hero data.
		if (type == UserItemDataBase.CATEGORY_EQUIP)
		{
			descriptionTransform.gameObject.SetActive(false);
			equipInfoTransform.gameObject.SetActive(true);
			heroInfoTransform.gameObject.SetActive(false);
			
			EquipInfoData itemData = GetData() as EquipInfoData;
			title1.text = userMysteryData.GetName();
			title2.text = Localization.Get("mysteryStore_slot") + Localization.Get(EquipTypeNames[itemData.slot - 1]);
			title.text = Localization.Get("mysteryStore_title_equip");
			SetEquipProperty(propertyTitle1, propertyTitle2, propertyTitle3, propertyValue1, propertyValue2, propertyValue3, itemData);
			itemInfo.data = userMysteryData;
		}
		else if (type == UserItemDataBase.CATEGORY_SKILL)
		{
			descriptionTransform.gameObject.SetActive(true);
			equipInfoTransform.gameObject.SetActive(false);
			heroInfoTransform.gameObject.SetActive(false);
			
			SkillInfoData itemData = GetData() as SkillInfoData;
			title1.text = userMysteryData.GetName();
			// Job 0 shows the general label; any other job indexes HERO_JOBNAMES at job - 1, so
			// job 1 uses the first name.
			if (itemData.job == 0){
				title2.text = Localization.Get("mysteryStore_skill_limit") + Localization.Get("skillPackage_general");
			}
			else{
				title2.text = Localization.Get("mysteryStore_skill_limit") + Localization.Get(Const.HERO_JOBNAMES[itemData.job - 1]);
			}
			title.text = Localization.Get("mysteryStore_skillDes");
			description.text = itemData.desc;
			itemInfo.data = userMysteryData;
		}
		else if (type == UserItemDataBase.CATEGORY_USER)
		{

			descriptionTransform.gameObject.SetActive(true);
			equipInfoTransform.gameObject.SetActive(false);
			heroInfoTransform.gameObject.SetActive(false);
			
			UserItemData itemData = GetData() as UserItemData;
			title1.text = userMysteryData.GetName();
			// Moves the name down 15 units from wherever it currently sits while title2 is blank;
			// the position is not reset here, so each call on the same popup shifts it again.
			title1.transform.localPosition = new Vector3(title1.transform.localPosition.x,title1.transform.localPosition.y-15, title1.transform.localPosition.z);
			title2.text = string.Empty;
			title.text = Localization.Get("mysteryStore_title_tool");
			description.text = itemData.GetDesc();
			itemInfo.data = userMysteryData;
		}
		else if (type == UserItemDataBase.CATEGORY_HERO)
		{
			descriptionTransform.gameObject.SetActive(false);
			equipInfoTransform.gameObject.SetActive(false);
			heroInfoTransform.gameObject.SetActive(true);
			
			HeroInfoData itemData = GetData() as HeroInfoData;
			valueLife.text = itemData.hp.ToString();
			valueAttack.text = itemData.ap.ToString();
			valueSkilledAttack.text = itemData.sp.ToString();
			valueDefense.text = itemData.ac.ToString();
			valueSkilledDefense.text = itemData.sc.ToString();
			// The skill icon and its tooltip come from the skill whose id is the hero's aSkillId.
			SkillInfoData info = StaticData.Instance.GetSkillByID(itemData.aSkillId);
			
			lethalSkillIcon.mainTexture = Util.GetIconTexture(info.icon);
			
			lethalSkill.type = CommonTipsType.LethalSkillTips;
			lethalSkill.data = info;
			title1.text = itemData.GetName();
			title2.text = Localization.Get("mysteryStore_job") + Localization.Get(Const.HERO_JOBNAMES[itemData.job - 1]);
			
			itemInfo.data = itemData;
		}

		// The category header is hidden only for heroes, whose title fields carry name and job
		// instead.
		title.gameObject.SetActive(type != UserItemDataBase.CATEGORY_HERO);
		// Cost icon and amount come from the mystery entry for every category.
		SetNeedItemIcon(userMysteryData.GetCrossIcon());
		SetNeedItemNum(userMysteryData.GetNumber());
	}
	
	/// <summary>
	/// Stores values only and touches no UI, so it must run before InitUI.
	/// </summary>
	public void SetGoodsInfo(GoodsInfoData gdInfo,UserMysteryData data,int index){
		type = gdInfo.itemType;
		id = gdInfo.itemId;
		num = gdInfo.itemNum;
		this.userMysteryData = data;
		this.goodsInfoData = gdInfo;
		this.index = index;
	}
	
	/// <summary>
	/// Shows the first three valid properties of an equipment as name and "+value" pairs, e.g. a
	/// value of 12 shows as "+12". A null equipment hides all six labels. If the valid-property
	/// array length differs from GetValidPropertyNumber, the labels stay enabled with their
	/// previous text. Indexes 0 to 2 are read, so at least three entries are needed.
	/// </summary>
	private void SetEquipProperty(
		UILabel title1,
		UILabel title2,
		UILabel title3,
		UILabel value1,
		UILabel value2,
		UILabel value3,
		EquipInfoData equip)
	{
		value1.enabled = value2.enabled = value3.enabled = title1.enabled = title2.enabled = title3.enabled =  (equip != null);
		
		if (equip == null)
		{
			return;
		}
		
		int[] propertyTypes = equip.GetValidProperty();
		if (propertyTypes.Length != equip.GetValidPropertyNumber())
		{
			return;
		}
		
		title1.text = Localization.Get(equip.GetPropertyNameByIndex(propertyTypes[0])) + ":";
		value1.text = "+" + equip.GetPropertyByIndex(propertyTypes[0]).ToString();

		title2.text = Localization.Get(equip.GetPropertyNameByIndex(propertyTypes[1])) + ":";
		value2.text = "+" + equip.GetPropertyByIndex(propertyTypes[1]).ToString();

		title3.text = Localization.Get(equip.GetPropertyNameByIndex(propertyTypes[2])) + ":";
		value3.text = "+" + equip.GetPropertyByIndex(propertyTypes[2]).ToString();
	}
	
	private void SetNeedItemIcon(string icon)
	{
		needItem.spriteName = icon;
	}
	
	private void SetNeedItemNum(int num)
	{
		needNum.text = num.ToString();
	}

	/// <summary>
	/// Runs the buy request for one unit on Main's coroutine runner and waits for it; nothing in
	/// this method reacts to the result.
	/// </summary>
	IEnumerator BuyGoods(GoodsInfoData goods)
	{
		yield return Main.instance.StartCoroutine(
			new RpcBuyitem(goods ,1,0).GetRequestEnum());
	}

	/// <summary>
	/// Marks the slot at index as sold out in the cached profile by setting its status field to 1;
	/// an index outside 1 to 8 changes nothing. The store render treats any nonzero status as sold
	/// out.
	/// </summary>
	public void SetSellOutStatus(){
		if(index == 1){
			Profile.Instance.userMystery.status_1 = 1;
		}
		else if(index == 2){
			Profile.Instance.userMystery.status_2 = 1;
		}
		else if(index == 3){
			Profile.Instance.userMystery.status_3 = 1;
		}
		else if(index == 4){
			Profile.Instance.userMystery.status_4 = 1;
		}
		else if(index == 5){
			Profile.Instance.userMystery.status_5 = 1;
		}
		else if(index == 6){
			Profile.Instance.userMystery.status_6 = 1;
		}
		else if(index == 7){
			Profile.Instance.userMystery.status_7 = 1;
		}
		else if(index == 8){
			Profile.Instance.userMystery.status_8 = 1;
		}
	}
	
	/// <summary>
	/// Subtracts the price from the badge balance whose id equals the goods' itemType; any other
	/// itemType leaves all balances unchanged.
	/// </summary>
	public void GetCost(){
		if(goodsInfoData.itemType == UserItemDataBase.USER_IBADGE){

			Profile.Instance.user.ibadge -= goodsInfoData.price;
		}
		else if(goodsInfoData.itemType == UserItemDataBase.USER_CBADGE){

			Profile.Instance.user.cbadge -= goodsInfoData.price;
		}
		else if(goodsInfoData.itemType == UserItemDataBase.USER_SBADGE){

			Profile.Instance.user.sbadge -= goodsInfoData.price;
		}
		else if(goodsInfoData.itemType == UserItemDataBase.USER_GBADGE){

			Profile.Instance.user.gbadge -= goodsInfoData.price;
		}
	}
}
