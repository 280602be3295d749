/*
 * Renders one mystery-store slot from a UserMysteryData: goods icon, cost icon and amount, and a
 * sold-out marker. Clicking it opens MysteryStoreItemUI, passes the slot's goods, data and index,
 * then calls InitUI.
 */
using UnityEngine;

public class MysteryStoreRender : ItemRender {

	public UISprite crossIcon;
	public UILabel itemNum;
	public UISprite sellOutIcon;
	public int index;
	private UIEventListener btnBuyListener;
	private UserMysteryData itemData;
	GoodsInfoData goodsInfo;

	protected override void Initialite()
	{
		base.Initialite();
		
		// Child widgets not assigned in the inspector are found by path under this object.
		if (crossIcon == null)
		{
			crossIcon = ObjectUtil.Find<UISprite>("Cross/CrossIcon", transform);
		}

		if (itemNum == null)
		{
			itemNum = ObjectUtil.Find<UILabel>("Cross/CrossIconNum", transform);
		}

		if (sellOutIcon == null)
		{
			sellOutIcon = ObjectUtil.Find<UISprite>("SellOutIcon", transform);
		}

		UIEventListener.Get(gameObject).onClick = ButtonClickHandler;
	}

	protected override void Terminate()
	{
		base.Terminate();
	}
	
	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);

		if(data is UserMysteryData){

			itemData = data as UserMysteryData;

			SetPicture(itemData.GetIcon());
			SetCrossIcon(itemData.GetCrossIcon());
			SetCrossIconNum(itemData.GetNumber());
			SetSellOutIcon(itemData.status);
		}
	}
	
	protected override void ButtonClickHandler(GameObject go)
	{
		base.ButtonClickHandler(go);

		print(this.name);
		// Open comes first because the two following calls go through MysteryStoreItemUI.instance,
		// which that popup sets in its Initialite.
		if (go.gameObject == this.gameObject)
		{
			UIManager.Open<MysteryStoreItemUI>();
			MysteryStoreItemUI.instance.SetGoodsInfo(itemData.goodsInfo,itemData,index);
			MysteryStoreItemUI.instance.InitUI();
		} 
	}
	
	public void SetName(string s)
	{

	}

	public void SetCrossIcon(string icon){
		crossIcon.spriteName = icon;
	}

	public void SetCrossIconNum(int num){
		itemNum.text = num.ToString();
	}

	/// <summary>
	/// Status 0 means on sale; any other value shows the marker and disables the collider, so the
	/// slot no longer receives clicks.
	/// </summary>
	public void SetSellOutIcon(int status){
		if(status == 0){
			sellOutIcon.gameObject.SetActive(false);
			transform.GetComponent<BoxCollider>().enabled = true;
		}else{
			sellOutIcon.gameObject.SetActive(true);
			transform.GetComponent<BoxCollider>().enabled = false;
		}
	}

	void updateUserData(){

	}

	private string getFormatTimeStr(int time)
	{
		return string.Empty;
	}	

	void LateUpdate(){

	}
}
