/*
 * Loads the NickNameUI prefab, or the prefab named by assetId, under this object's transform and
 * binds its widgets by child path. These are two close buttons, BtnRetName with its label and
 * price, a text input and the Dice button. All four buttons send clicks to the one shared handler,
 * and base initialisation runs only after every field is set.
 */
using UnityEngine;

/// <summary>
/// 通用UITemplate通用父类
/// </summary>
public class BaseNickNameUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnRetName;
    public UIEventListener btnRetNameListener;
	/// <summary>
	/// 保存
	/// </summary>
    public UILabel label;
    public UILabel refreshPrice;
    public UIZoomButton btnClose2;
    public UIEventListener btnClose2Listener;
    public UIInput input;
    public UIZoomButton dice;
    public UIEventListener diceListener;

    /// <summary>
    /// 组件初始化
    /// </summary>	
    protected override void Initialite(
    						UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        // A null assetId selects the default prefab path. The load comes before every lookup from
        // the same transform.
        LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/NickNameUI" : this.assetId, trans, false);
			btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", trans);
			if(btnClose != null)
			{
				btnCloseListener = UIEventListener.Get(btnClose.gameObject);
				btnCloseListener.onClick = this.ButtonClickHandler;
			}
			btnRetName = ObjectUtil.Find<UIZoomButton>("BtnRetName", trans);
			if(btnRetName != null)
			{
				btnRetNameListener = UIEventListener.Get(btnRetName.gameObject);
				btnRetNameListener.onClick = this.ButtonClickHandler;
			}
			// label and refreshPrice are both children of the BtnRetName node.
			label = ObjectUtil.Find<UILabel>("BtnRetName/Label", trans);
			refreshPrice = ObjectUtil.Find<UILabel>("BtnRetName/RefreshPrice", trans);
			btnClose2 = ObjectUtil.Find<UIZoomButton>("BtnClose2", trans);
			if(btnClose2 != null)
			{
				btnClose2Listener = UIEventListener.Get(btnClose2.gameObject);
				btnClose2Listener.onClick = this.ButtonClickHandler;
			}
			// The UIInput under TextField is the only editable widget bound here.
			input = ObjectUtil.Find<UIInput>("TextField/Input", trans);
			dice = ObjectUtil.Find<UIZoomButton>("Dice", trans);
			if(dice != null)
			{
				diceListener = UIEventListener.Get(dice.gameObject);
				diceListener.onClick = this.ButtonClickHandler;
			}
        base.Initialite(buttonType, tips);
    }
}
