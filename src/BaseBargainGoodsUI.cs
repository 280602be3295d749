/*
 * Binds the widgets of a bargain goods entry by child path. These are the discounted and real cost
 * labels, buy icon and symbol on the get button, and an item renderer with its frame, collection
 * tag and tip, count, strengthen level, star and name. A label and a time value are bound as well.
 * Unlike the UIBase screens, it loads no prefab, wires no listeners and calls no base Initialite,
 * so these children must already exist under this object.
 */
using UnityEngine;

public class BaseBargainGoodsUI : UITemplate
{
	public UILabel discount_Cost;

	public UILabel discountLabel;

	public UISprite buyIcon;

	public UILabel real_Cost;

	public UILabel buySymbol;

	public ItemRender itemInfo;

	public UISprite frame;

	public UISprite collectionTag;

	public UILabel collectionTip;

	public UILabel numCount;

	public UILabel strengthenLevel;

	public Transform star;

	public UILabel starCount;

	public UILabel itemName;

	public UILabel label1;

	public UILabel timeValue;

	/// <summary>
	/// Takes no button type or tips, and every path starts at the child named GameObject.
	/// </summary>
	protected override void Initialite()
	{
		Transform transform = this.transform;
		this.discount_Cost = ObjectUtil.Find<UILabel>("GameObject/btnGet/Discount_Cost", transform);
		// discountLabel is a child of Discount_Cost, so deactivating the cost label's object hides
		// it too.
		this.discountLabel = ObjectUtil.Find<UILabel>("GameObject/btnGet/Discount_Cost/discountLabel", transform);
		this.buyIcon = ObjectUtil.Find<UISprite>("GameObject/btnGet/buyIcon", transform);
		this.real_Cost = ObjectUtil.Find<UILabel>("GameObject/btnGet/Real_Cost", transform);
		this.buySymbol = ObjectUtil.Find<UILabel>("GameObject/btnGet/buySymbol", transform);
		this.itemInfo = ObjectUtil.Find<ItemRender>("GameObject/ItemInfo", transform);
		this.frame = ObjectUtil.Find<UISprite>("GameObject/ItemInfo/Frame", transform);
		this.collectionTag = ObjectUtil.Find<UISprite>("GameObject/ItemInfo/CollectionInfo/CollectionTag", transform);
		this.collectionTip = ObjectUtil.Find<UILabel>("GameObject/ItemInfo/CollectionInfo/CollectionTip", transform);
		this.numCount = ObjectUtil.Find<UILabel>("GameObject/ItemInfo/NumCount", transform);
		this.strengthenLevel = ObjectUtil.Find<UILabel>("GameObject/ItemInfo/StrengthenLevel", transform);
		this.star = ObjectUtil.Find<Transform>("GameObject/ItemInfo/Star", transform);
		this.starCount = ObjectUtil.Find<UILabel>("GameObject/ItemInfo/Star/StarCount", transform);
		this.itemName = ObjectUtil.Find<UILabel>("GameObject/ItemInfo/ItemName", transform);
		this.label1 = ObjectUtil.Find<UILabel>("GameObject/Label1", transform);
		this.timeValue = ObjectUtil.Find<UILabel>("GameObject/TimeInfo/TimeValue", transform);
	}
}
