/*
 * Loads the pop-up prefab under this transform, using assetId when set and the default PopUpUI
 * path otherwise. Binds the backgrounds, the close, OK and buy buttons, the rich-text body, the
 * check button and the item display to fields, then hands off to the base Initialite.
 */
using UnityEngine;

public class BasePopUpUI : UIBase
{
	public UISprite backGround0;

	public UISprite backGround1;

	/// <summary>
	/// The close, OK and buy buttons each get a listener only when their lookup is non-null, and
	/// all three route clicks to ButtonClickHandler.
	/// </summary>
	public UIZoomButton btnClose;

	public UIEventListener btnCloseListener;

	/// <summary>
	/// closelTag, okTag and btnBuyLabel are children of their buttons and are resolved by path
	/// whether or not the button itself was found.
	/// </summary>
	public UISprite closelTag;

	public UIZoomButton btnOK;

	public UIEventListener btnOKListener;

	public UISprite okTag;

	public UILabel bottomLabel;

	public UIZoomButton btnBuy;

	public UIEventListener btnBuyListener;

	public UILabel btnBuyLabel;

	public UIRichText centralLabel;

	public CheckButton checkButton;

	/// <summary>
	/// Parent of the frame, picture, strengthen level and star widgets found below it.
	/// </summary>
	public ItemRender itemInfo;

	public UISprite frame;

	public UITexture itemPic;

	public UILabel strengthenLevel;

	public Transform star;

	public UILabel starCount;

	/// <summary>
	/// The prefab is loaded first because each lookup below searches paths under this transform;
	/// base.Initialite is called last with its arguments unchanged.
	/// </summary>
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		Transform transform = base.transform;
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/PopUpUI" : assetId, transform, false);
		backGround0 = ObjectUtil.Find<UISprite>("BackGround0", transform);
		backGround1 = ObjectUtil.Find<UISprite>("BackGround1", transform);
		btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", transform);
		if (btnClose != null)
		{
			btnCloseListener = UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick = ButtonClickHandler;
		}
		closelTag = ObjectUtil.Find<UISprite>("BtnClose/CloselTag", transform);
		btnOK = ObjectUtil.Find<UIZoomButton>("BtnOK", transform);
		if (btnOK != null)
		{
			btnOKListener = UIEventListener.Get(btnOK.gameObject);
			btnOKListener.onClick = ButtonClickHandler;
		}
		okTag = ObjectUtil.Find<UISprite>("BtnOK/OkTag", transform);
		bottomLabel = ObjectUtil.Find<UILabel>("BottomLabel", transform);
		btnBuy = ObjectUtil.Find<UIZoomButton>("BtnBuy", transform);
		if (btnBuy != null)
		{
			btnBuyListener = UIEventListener.Get(btnBuy.gameObject);
			btnBuyListener.onClick = ButtonClickHandler;
		}
		btnBuyLabel = ObjectUtil.Find<UILabel>("BtnBuy/BtnBuyLabel", transform);
		centralLabel = ObjectUtil.Find<UIRichText>("CentralLabel", transform);
		checkButton = ObjectUtil.Find<CheckButton>("CheckButton", transform);
		itemInfo = ObjectUtil.Find<ItemRender>("ItemInfo", transform);
		frame = ObjectUtil.Find<UISprite>("ItemInfo/Frame", transform);
		itemPic = ObjectUtil.Find<UITexture>("ItemInfo/ItemPic", transform);
		strengthenLevel = ObjectUtil.Find<UILabel>("ItemInfo/StrengthenLevel", transform);
		star = ObjectUtil.Find<Transform>("ItemInfo/Star", transform);
		starCount = ObjectUtil.Find<UILabel>("ItemInfo/Star/StarCount", transform);
		base.Initialite(buttonType, tips);
	}
}
