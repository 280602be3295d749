/*
 * Binds a small panel's widgets to fields by relative path under this object and wires its two
 * buttons to ButtonClickHandler. Nothing is loaded here, and the base Initialite is not called
 * from this override.
 */
using UnityEngine;

public class BaseFreeRecruitUI : UITemplate
{
	#region 属性
    public UIZoomButton btnGet;
    public UIEventListener btnGetListener;
    public UISprite buyIcon;
    public UILabel real_Cost;
    public UIZoomButton btnGet1;
    public UIEventListener btnGet1Listener;
    public UITexture itemPic;
    public UILabel label1;
    public UIRichText itemDes;
    public UILabel timeValue;
	#endregion 属性

	#region 初始化
	protected override void Initialite ()
	{
		UnityEngine.Transform trans = this.transform;
        // Each button is wired only when its lookup returns a component. Assigning onClick with =
        // replaces any handler already on that listener.
        this.btnGet = ObjectUtil.Find<UIZoomButton>("GameObject/btn1/btnGet", trans);
        if (this.btnGet != null)
        {
            this.btnGetListener = UIEventListener.Get(this.btnGet.gameObject);
            this.btnGetListener.onClick = ButtonClickHandler;
        }
        this.buyIcon = ObjectUtil.Find<UISprite>("GameObject/btn1/buyIcon", trans);
        this.real_Cost = ObjectUtil.Find<UILabel>("GameObject/btn1/Real_Cost", trans);
        // Both buttons are named btnGet in the prefab and are told apart only by their btn1 or
        // btn2 parent, so renaming either parent breaks its lookup.
        this.btnGet1 = ObjectUtil.Find<UIZoomButton>("GameObject/btn2/btnGet", trans);
        if (this.btnGet1 != null)
        {
            this.btnGet1Listener = UIEventListener.Get(this.btnGet1.gameObject);
            this.btnGet1Listener.onClick = ButtonClickHandler;
        }
        this.itemPic = ObjectUtil.Find<UITexture>("GameObject/ItemPic", trans);
        this.label1 = ObjectUtil.Find<UILabel>("GameObject/Label1", trans);
        this.itemDes = ObjectUtil.Find<UIRichText>("GameObject/ItemDes", trans);
        this.timeValue = ObjectUtil.Find<UILabel>("GameObject/TimeInfo/TimeValue", trans);
	}
	#endregion 初始化
}
