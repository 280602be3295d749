/*
 * Renders one VIP level entry: the left side lists the level's privileges, the right side shows
 * its gift chests and a buy button for that level's gift package. Initialite finds every widget by
 * path and saves the button label's starting position; OnDataChange then fills both sides from the
 * VipInfoData in data. The button buys the package when the user's VIP level is high enough and
 * the price check passes, otherwise it offers to open the diamond store. Remaining purchases are
 * the static limit minus what the profile has recorded as bought.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipListItemRender : UITemplate {

	public UILabel AddEnergyLabel;
	public UILabel EnergyTimesLabel;
	public UILabel ChangeTimesLabel;
	public UILabel AutoSkillLabel;
	public UILabel AbleBuyLabel;
	public UILabel HeroSkinLabel;
	public UILabel EnergyCountLabel;
	public UILabel leftTitle0;
	public UILabel leftTitle1;
	public GameObject shopFunction;

	public UILabel rightTitle0;
	public UILabel rightTitle1;
	public UILabel giftTips;
	public UILabel commonTips;
	public UIZoomButton giftIconBtn;
	public UIZoomButton btnGet;
	public UILabel real_Cost;
	public UILabel discount_Cost;
	public Transform awards;
	public UISprite btnIcon;
	public UILabel completeLabel;
	public UILabel sweepNumLabel;

	/// <summary>
	/// Vertical position of the button text when the regular price label is shown beside the
	/// discounted one.
	/// </summary>
	private const int OffSet_Y = -10;
	private Vector3 btnTextPos;
	protected override void Initialite()
	{
		base.Initialite();
		AddEnergyLabel = ObjectUtil.Find ("leftArea/Label0/AddEnergyLabel", transform).GetComponent<UILabel>();
		EnergyTimesLabel = ObjectUtil.Find ("leftArea/Label1/EnergyTimesLabel", transform).GetComponent<UILabel>();
		EnergyCountLabel = ObjectUtil.Find ("leftArea/Label2/EnergyCountLabel", transform).GetComponent<UILabel>();
	    sweepNumLabel = ObjectUtil.Find ("leftArea/Label3/SweepNumLabel", transform).GetComponent<UILabel>();
		ChangeTimesLabel = ObjectUtil.Find ("leftArea/Label4/ChangeTimesLabel", transform).GetComponent<UILabel>();
		AutoSkillLabel = ObjectUtil.Find ("leftArea/Label5/AutoSkillLabel", transform).GetComponent<UILabel>();
		AbleBuyLabel = ObjectUtil.Find ("leftArea/Label6/AbleBuyLabel", transform).GetComponent<UILabel>();
		HeroSkinLabel = ObjectUtil.Find ("leftArea/Label7/HeroSkinLabel", transform).GetComponent<UILabel>();
		shopFunction = ObjectUtil.Find ("leftArea/Label8", transform).gameObject;
		leftTitle0 = ObjectUtil.Find ("leftArea/LeftTitle0", transform).GetComponent<UILabel>();
		leftTitle1 = ObjectUtil.Find ("leftArea/LeftTitle1", transform).GetComponent<UILabel>();
		rightTitle0 = ObjectUtil.Find ("rightArea/rightTitle0", transform).GetComponent<UILabel>();
		rightTitle1 = ObjectUtil.Find ("rightArea/rightTitle1", transform).GetComponent<UILabel>();
		awards = ObjectUtil.Find ("rightArea/awards", transform).GetComponent<Transform>();
		commonTips = ObjectUtil.Find ("rightArea/commonTips", transform).GetComponent<UILabel>();
		btnGet = ObjectUtil.Find ("rightArea/btnGet", transform).GetComponent<UIZoomButton>();
		real_Cost = ObjectUtil.Find ("rightArea/btnGet/Real_Cost", transform).GetComponent<UILabel>();
		discount_Cost = ObjectUtil.Find ("rightArea/btnGet/Discount_Cost", transform).GetComponent<UILabel>();
		btnIcon = ObjectUtil.Find ("rightArea/btnGet/Icon", transform).GetComponent<UISprite>();
		completeLabel = ObjectUtil.Find ("rightArea/completeLabel", transform).GetComponent<UILabel>();

		// Saved so setBtn can move the label up or down while keeping its x and z.
		btnTextPos = btnGet.label.transform.localPosition;
		UIEventListener.Get (btnGet.gameObject).onClick += ButtonClickHandler;
	}

	protected override void Terminate()
	{
		// The awards container is destroyed explicitly before the base teardown.
		Destroy(awards.gameObject);
		base.Terminate();
	}
	
	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		// Null data leaves every label as it was.
		if (data == null)
		{
			return;
		}

		setLeftData ();
		setRightData ();
	}

	private void setRightData(){
		setVIPGiftsData ();
		VipInfoData tmpVipData = (VipInfoData)this.data;
		rightTitle0.text = string.Format(Localization.Get("newVipUI_vipLevel"),tmpVipData.vipLevel);
		rightTitle1.text = Localization.Get("vip_label2");
		// The second tip is appended only when the user's VIP level is below this entry's level.
		commonTips.text = Localization.Get("newVipUI_commonTips") + (Profile.Instance.user.vipLevel<tmpVipData.vipLevel ? Localization.Get("newVipUI_commonTips2") : string.Empty);
		setBtn ();
	}

	/// <summary>
	/// Returns the static limitNum when the profile has no record for this goods id, otherwise
	/// limitNum minus the recorded number; e.g. limit 1 with 1 bought gives 0, which setBtn treats
	/// as done.
	/// </summary>
	private int getLimitNum(GoodsInfoData itemData){
		if(!Profile.Instance.userStoreLimitData.ContainsKey(itemData.id)){
			return itemData.limitNum;
		}else{
			return itemData.limitNum - Profile.Instance.userStoreLimitData[itemData.id].number;
		}
	}

	private void setBtn(){
		VipInfoData tmpVipData = (VipInfoData)this.data;
		GoodsInfoData useritem = StaticData.Instance.getVipStoreGoods( tmpVipData.vipLevel);
		// With no package for this level, the button and completion label keep their current
		// state.
		if(useritem == null)
			return;

		if(getLimitNum(useritem)<= 0){
			btnGet.gameObject.SetActive(false);
			completeLabel.gameObject.SetActive(true);
			return;
		}else{
			btnGet.gameObject.SetActive(true);
		    completeLabel.gameObject.SetActive(false);
		}

		// With a discount the regular price shows and the button text moves to y = -10; without
		// one it sits at y = 0.
		discount_Cost.gameObject.SetActive(useritem.discounted);

		if (useritem.discounted) {
			discount_Cost.text =  useritem.regularPrice.ToString();
			btnGet.label.transform.localPosition = new Vector3(btnTextPos.x, OffSet_Y , btnTextPos.z);
		} else {
			btnGet.label.transform.localPosition = new Vector3(btnTextPos.x, 0  , btnTextPos.z);
		}
		real_Cost.text =   useritem.price.ToString();
		// buyType is 1-based, so buyType 1 picks the first image.
		btnIcon.spriteName = GoodsInfoData.BuyTypeImg[useritem.buyType - 1];
	}

	private void setVIPGiftsData(){
		VipInfoData tmpVipData = (VipInfoData)this.data;
		List<ChestInfoData> awards = tmpVipData.GetChests();
		setVipAwardData (awards);
	}

	/// <summary>
	/// Rebuilds the award row: old children are removed, then one item per chest is created and
	/// centred on x = 0 with 90 units between neighbours. With 3 chests the ratio is i - 1, giving
	/// x = -90, 0 and 90; with 2 chests it gives -45 and 45.
	/// </summary>
	private void setVipAwardData(List<ChestInfoData> v){
		VipInfoData tmpVipData = (VipInfoData)this.data;
		GoodsInfoData useritem = StaticData.Instance.getVipStoreGoods( tmpVipData.vipLevel);
		Util.RemoveAllChild(awards);
		int xSpace = 90;
		int childCount = v.Count;
		for(int i =0;i<childCount;i++){
			GameObject go = Instantiate(Assets.Load("Assets/Resources/Prefabs/Gui/Common/ItemInfoName.prefab")) as GameObject;
			go.AddComponent<ItemRender>();
			ItemRender item = go.GetComponent<ItemRender>();
			item.data =  v[i].GetAward();
			// Items flash only when the user has reached this VIP level and the package still has
			// purchases left.
			item.ToggleFlash(Profile.Instance.user.vipLevel>= tmpVipData.vipLevel && useritem != null && getLimitNum(useritem) > 0? true:false);
			Util.AddChild(awards,go.transform);
			go.transform.localPosition = new Vector3(90 * i,0,0);
			float ratio = i- ((childCount -1)/2.0f);
			go.transform.localPosition = new Vector3((float)(xSpace * ratio),0,0);

			TipsHandler tips =  go.GetComponent<TipsHandler>();
			// Prefabs without a tooltip get one plus a collider sized to the widget bounds so the
			// item can receive input events.
			if( tips == null)
			{
				tips = go.AddComponent<TipsHandler>();
				BoxCollider col  =  go.AddComponent<BoxCollider>();
				Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(go.transform, true);
				col.size = bound.size;
			}
			tips.SetTypeBaseOnUserItem(v[i].GetAward());

			item.alwaysShowNum = false;
		}
	}

	private void setLeftData(){
		VipInfoData tmpVipData = (VipInfoData)this.data;
		if(leftTitle0){
			leftTitle0.text = string.Format(Localization.Get("newVipUI_vipLevel"),tmpVipData.vipLevel);
		}
		if( leftTitle1){
			leftTitle1.text = Localization.Get("vip_label");
		}
		// Shows this level's max energy as the current maximum minus the bonus of the user's own
		// level plus this level's bonus; e.g. max 120 at a level adding 20, viewed for a level
		// adding 30, gives 130.
		AddEnergyLabel.text = (Profile.Instance.user.maxEnergy - StaticData.Instance.GetVipInfo (Profile.Instance.user.vipLevel).addEnergy + tmpVipData.addEnergy).ToString();
		if (0 < tmpVipData.autoSkill) {
			AutoSkillLabel.text = Localization.Get ("vipPrivilege_autoSKill");
		} else {
			AutoSkillLabel.text = Localization.Get ("vipPrivilege_none");
		}
		if (0 < tmpVipData.goldColor) {
			HeroSkinLabel.text = Localization.Get("vipPrivilege_goldenColor");
		} else {
			HeroSkinLabel.text = Localization.Get("vipPrivilege_none");
		}
		sweepNumLabel.text = tmpVipData.sweepTimes.ToString();
		AbleBuyLabel.text = string.Format(Localization.Get ("vipPrivilege_giftsPackage"), tmpVipData.vipLevel.ToString());
		EnergyTimesLabel.text = string.Format(Localization.Get("vipPrivilege_times"), tmpVipData.buyEnergyTimes.ToString());
		ChangeTimesLabel.text = string.Format(Localization.Get("vipPrivilege_times"), tmpVipData.changeTimes.ToString());
		// The energy count label repeats the value computed above.
		EnergyCountLabel.text = AddEnergyLabel.text;
		// The shop line appears only from VIP level 6 up.
		shopFunction.SetActive (tmpVipData.vipLevel>=6);
	}

	protected override void ButtonClickHandler(GameObject go){
						base.ButtonClickHandler (go);
						if (go == btnGet.gameObject) { 
								VipInfoData vipInfo = (VipInfoData)this.data;
								GoodsInfoData useritem = StaticData.Instance.getVipStoreGoods(vipInfo.vipLevel);
						
								// Below the required level, a two-button popup states the missing
								// VIP points (this level's point threshold minus the user's
								// points) and sends the answer to GiftsBtnClick.
								if (Profile.Instance.user.vipLevel < vipInfo.vipLevel) {
		
										PopUpUI pop = UIManager.Open<PopUpUI>();
										pop.SetPopUI(2,Util.TranslateWildcard(string.Format(Localization.Get("newVipUI_popContent"),vipInfo.vipLevel,vipInfo.vipLevel,StaticData.Instance.GetVipInfo (vipInfo.vipLevel).vipPoint - Profile.Instance.user.vipPoint , vipInfo.vipLevel)),null,null,new ChooseDelegate(GiftsBtnClick));
										pop.SetBtnText(Localization.Get ("signInUI_popUI_close"),Localization.Get("signInUI_popUI_pay"));
										pop.SetBtnIcon(null, Const.BTN_ICON[0]);
		
				} else {

							// At or above the level, the buy request is sent once CheckPrice
							// passes, and the button is swapped for the completion label at once,
							// without waiting for the request to finish.
							if (useritem != null && Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, useritem.buyType, useritem.price, true))
							{

								Main.instance.StartCoroutine(new RpcBuyitem(useritem,1,0).GetRequestEnum());
								btnGet.gameObject.SetActive(false);
								completeLabel.gameObject.SetActive(true);
							}
				}
		}
	}
	
	/// <summary>
	/// On confirm, selects the diamond tab, opening StoreUI first when no instance exists.
	/// </summary>
	private void GiftsBtnClick(GameObject go,bool confirm){
		if(confirm){
			if(StoreUI.instance==null){
				UIManager.Open<StoreUI>().currentSelectIndex  = StoreType.Diamond;
			}else{
				StoreUI.instance.currentSelectIndex = StoreType.Diamond;
			}
		}
	}

}
