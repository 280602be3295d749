/*
 * Presents one fixed store item, goods id 3001, looked up in static data. updateData sets the
 * activity title, loads the goods record and fills in its icon, description and price. Clicking
 * the get button while the item's buy type is the charge type only shows a notice popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillChestUI : BaseSkillChestUI {
    public static readonly int goodsId = 3001;
    public static SkillChestUI instance;
    private GoodsInfoData goodsInfo;

    private float leftTime = 0;
    private int createTime;
    private int limitTime;

    protected override void Initialite ()
	{
		base.Initialite ();
		
		instance = this;
    }

    protected override void Terminate ()
    {
        base.Terminate ();
        instance = null;
    }

    protected override void ButtonClickHandler (GameObject go)
	{
		base.ButtonClickHandler (go);

        // goodsInfo is filled by updateData, so updateData must run before any click reaches this
        // check.
        if( go == btnGet.gameObject && goodsInfo.buyType == GoodsInfoData.CHARGE_TYPE) {
			PopUpUI.Show (Localization.Get("storeNoCharge"));
		}
	}
	
	//-----------
	private void GetGoodsInfo()
	{
		// The indexer throws if the id is missing, and the as cast yields null if the entry is
		// another type.
		goodsInfo = StaticData.Instance.GoodsInfoDataDictionary[goodsId] as GoodsInfoData;
	}
	private void initUI(){
		itemPic.mainTexture = Util.GetIconTexture(goodsInfo.icon, false);
		itemDes.text = Util.TranslateWildcard(goodsInfo.desc);
        real_Cost.text = goodsInfo.price.ToString();
    }
	public void updateData()
    {
		AnotherActivityUI.instance.titleName.text = Localization.Get("skillChest_title");
		GetGoodsInfo();
		initUI();
	}
	
    //-----purchase function------------------------

    private IEnumerator purchaseGoods()
    {
        SDKCall.instance.setRoleInfo();
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcRecharge(goodsInfo, string.Empty, true).GetRequestEnum());
    }

	//-----------

}
