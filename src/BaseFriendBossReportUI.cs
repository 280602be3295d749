/*
 * Loads its prefab under this object, binds a close button and three report labels, then runs the
 * base Initialite.
 */
using UnityEngine;

public class BaseFriendBossReportUI : UIBase
{
    #region 属性
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UILabel report1;
    public UILabel report3;
    public UILabel report2;
    #endregion 属性

    #region 初始化
    protected override void Initialite (UIBase.HomeButtonType buttonType, string tips = null)
    {
        UnityEngine.Transform trans = this.transform;
        // When assetId is null, this falls back to the default FriendBossReportUI prefab path. The
        // lookups that follow search the hierarchy loaded under trans.
        UIBase.LoadUIPrefab(this.assetId ?? "Prefabs/Gui/FriendBossReportUI", trans, false);
        this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", trans);
        if (this.btnClose != null)
        {
            this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
            this.btnCloseListener.onClick = ButtonClickHandler;
        }
        this.report1 = ObjectUtil.Find<UILabel>("Report1", trans);
        this.report3 = ObjectUtil.Find<UILabel>("Report3", trans);
        this.report2 = ObjectUtil.Find<UILabel>("Report2", trans);

        // Runs only after the close button is wired and the labels are found.
        base.Initialite(buttonType, tips);
    }
    #endregion 初始化
}
