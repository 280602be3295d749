/*
 * Sets up the get-awards popup: it loads its prefab, wires the close button to the shared
 * ButtonClickHandler, and keeps references to the award group and five item renderers under
 * Info/Awards before the base initialisation runs.
 */
using UnityEngine;

public class BaseGetAwardsUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIGroup awards;
    public ItemRender itemInfo1;
    public ItemRender itemInfo2;
    public ItemRender itemInfo5;
    public ItemRender itemInfo3;
    public ItemRender itemInfo4;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        UIBase.LoadUIPrefab((this.assetId == null) ? ("Prefabs/Gui/GetAwardsUI") : this.assetId, trans, false);
        this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", trans);
        // The listener is created only when the close button exists, so btnCloseListener stays
        // null otherwise.
        if(this.btnClose != null)
        {
            this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
            this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.awards = ObjectUtil.Find<UIGroup>("Info/Awards", trans);
        // Each renderer path sits under the Info/Awards group bound above, so a prefab without
        // that group yields none of the five items.
        this.itemInfo1 = ObjectUtil.Find<ItemRender>("Info/Awards/ItemInfo1", trans);
        this.itemInfo2 = ObjectUtil.Find<ItemRender>("Info/Awards/ItemInfo2", trans);
        this.itemInfo5 = ObjectUtil.Find<ItemRender>("Info/Awards/ItemInfo5", trans);
        this.itemInfo3 = ObjectUtil.Find<ItemRender>("Info/Awards/ItemInfo3", trans);
        this.itemInfo4 = ObjectUtil.Find<ItemRender>("Info/Awards/ItemInfo4", trans);

        base.Initialite(buttonType, tips);
    }
}
