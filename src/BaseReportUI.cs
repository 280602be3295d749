/*
 * Sets up a result screen with separate success and failure backgrounds. Initialite loads the
 * layout prefab, or the one named by assetId, and stores references to the model loader, the
 * element render and its labels. It hooks the confirm button to the shared click handler before
 * the base initialisation runs.
 */
using UnityEngine;

public class BaseReportUI : UIBase
{
    public UITexture backGroundSuccess;
    public UIZoomButton btnConfirm;
    public UIEventListener btnConfirmListener;
    public UITexture backGroundFail;
    public UIModelLoader heroPanel;
    public ReportRender element;
    public Transform elementInfo;
    public UILabel hostName;
    public UIRichText raiseStarInfo;
    public UILabel failInfo;
    public UISprite shadow;
    public UILabel strengthenOffset;
    public UILabel tips;
    public UILabel title;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/ReportUI", transform, false);
        backGroundSuccess = ObjectUtil.Find<UITexture>("BackGroundSuccess", transform);
        btnConfirm = ObjectUtil.Find<UIZoomButton>("BtnConfirm", transform);
        // Without a confirm button in the layout, no listener is created and btnConfirmListener
        // keeps its prior value.
        if (btnConfirm != null)
        {
            btnConfirmListener = UIEventListener.Get(btnConfirm.gameObject);
            btnConfirmListener.onClick = ButtonClickHandler;
        }
        backGroundFail = ObjectUtil.Find<UITexture>("BackGroundFail", transform);
        heroPanel = ObjectUtil.Find<UIModelLoader>("HeroPanel", transform);
        element = ObjectUtil.Find<ReportRender>("ForwardUI/ElementInfo/Element", transform);
        // elementInfo is a child of the object that holds the ReportRender, so both references
        // come from the same Element branch.
        elementInfo = ObjectUtil.Find<Transform>("ForwardUI/ElementInfo/Element/ElementInfo", transform);
        hostName = ObjectUtil.Find<UILabel>("ForwardUI/ElementInfo/Element/ElementInfo/HostInfo/HostName", transform);
        raiseStarInfo = ObjectUtil.Find<UIRichText>("ForwardUI/ElementInfo/RaiseStarInfo", transform);
        failInfo = ObjectUtil.Find<UILabel>("ForwardUI/FailInfo", transform);
        shadow = ObjectUtil.Find<UISprite>("ForwardUI/Shadow", transform);
        strengthenOffset = ObjectUtil.Find<UILabel>("ForwardUI/StrengthenOffset", transform);
        // Assigned through this because the parameter tips shadows the field; the base call gets
        // the string.
        this.tips = ObjectUtil.Find<UILabel>("ForwardUI/Tips", transform);
        title = ObjectUtil.Find<UILabel>("Title", transform);
        base.Initialite(buttonType, tips);
    }
}
