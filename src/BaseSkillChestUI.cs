/*
 * Binds a panel's children to fields by path under this object: a get button, a cost sprite and
 * label, an item texture and a rich-text description. Clicks on the button go to
 * ButtonClickHandler, but only when the button is found.
 */
using UnityEngine;

/// <summary> 
/// 类属性：公共UI（卡包主界面） 
/// 功能：装载处理公共的UI（卡包主界面）方面的操作 
/// </summary>
public class BaseSkillChestUI : UITemplate
{
    public UIZoomButton btnGet;
    public UIEventListener btnGetListener;
    public UISprite buyIcon;
    public UILabel real_Cost;
    public UITexture itemPic;
    public UIRichText itemDes;
    /// <summary>
    /// Unlike the other screens, this method loads no prefab and makes no base call, so these
    /// children must already exist under this transform.
    /// </summary>
    protected override void Initialite()
    {
        Transform temp = transform;

        this.btnGet = ObjectUtil.Find<UIZoomButton>("GameObject/btn1/btnGet", temp);
        if (this.btnGet != null)
        {
            this.btnGetListener = UIEventListener.Get(this.btnGet.gameObject);
            this.btnGetListener.onClick = ButtonClickHandler;
        }

        this.buyIcon = ObjectUtil.Find<UISprite>("GameObject/btn1/buyIcon", temp);
        this.real_Cost = ObjectUtil.Find<UILabel>("GameObject/btn1/Real_Cost", temp);

        this.itemPic = ObjectUtil.Find<UITexture>("GameObject/ItemPic", temp);
        this.itemDes = ObjectUtil.Find<UIRichText>("GameObject/ItemDes", temp);
    }
}
