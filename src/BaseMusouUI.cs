/*
 * Loads the MusouUI prefab, or the prefab named by assetId, under this object's transform. It then
 * binds the buttons, the PackageRender, the element node and two labels by their child paths. Both
 * buttons send clicks to the one shared handler, and base initialisation runs only after every
 * field is set.
 */
using UnityEngine;

/// <summary>
/// 通用UITemplate通用父类
/// </summary>
public class BaseMusouUI : UIBase
{
    public UIZoomButton btnPutOn;
    public UIEventListener btnPutOnListener;
    public PackageRender musouInfo;
    public Transform elementInfo;
	/// <summary>
	/// 主将名
	/// </summary>
    public UILabel hostName;
	/// <summary>
	/// 无双属性说明
	/// </summary>
    public UILabel desc;
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;

    /// <summary>
    /// 组件初始化
    /// </summary>	
    protected override void Initialite(
    						UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        // Only a null assetId picks the default prefab path; any other value is used as given, and
        // the load gets the same transform that every later lookup searches from.
        LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/MusouUI" : this.assetId, trans, false);
			btnPutOn = ObjectUtil.Find<UIZoomButton>("BtnPutOn", trans);
			// Only buttons are null-checked, because their gameObject is dereferenced right away.
			if(btnPutOn != null)
			{
				btnPutOnListener = UIEventListener.Get(btnPutOn.gameObject);
				btnPutOnListener.onClick = this.ButtonClickHandler;
			}
			musouInfo = ObjectUtil.Find<PackageRender>("MusouInfo", trans);
			elementInfo = ObjectUtil.Find<Transform>("MusouInfo/ElementInfo", trans);
			hostName = ObjectUtil.Find<UILabel>("MusouInfo/ElementInfo/HostInfo/HostName", trans);
			desc = ObjectUtil.Find<UILabel>("MusouProperty/LevelInfo/Desc", trans);
			btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", trans);
			if(btnClose != null)
			{
				btnCloseListener = UIEventListener.Get(btnClose.gameObject);
				btnCloseListener.onClick = this.ButtonClickHandler;
			}
        base.Initialite(buttonType, tips);
    }
}
