/*
 * Binds a model-display screen to its prefab. Initialite loads the prefab, resolves three model
 * loaders with their name labels plus a camera, and routes the close and next buttons to the
 * shared ButtonClickHandler before the base Initialite runs.
 */
using UnityEngine;

public class BaseHeroShowerUI : UIBase
{

    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnNext;
    public UIEventListener btnNextListener;
    public UILabel title;
    public UIModelLoader hero;
    public UILabel labelName;
    public UIModelLoader fromHero1;
    public UILabel labelName1;
    public UIModelLoader fromHero2;
    public UILabel labelName2;
    public Camera modelCamera;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        var parent = this.transform;
        // A non-null assetId replaces the default HeroShowerUI prefab path.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/HeroShowerUI" : assetId, parent, false);
        this.btnClose = ObjectUtil.Find<UIZoomButton>("Anchor/BtnClose", parent);
        if (this.btnClose != null)
        {
            this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
            // Close and next both go to ButtonClickHandler, which gets the clicked GameObject and
            // has to tell them apart by it.
            this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnNext = ObjectUtil.Find<UIZoomButton>("Anchor/BtnNext", parent);
        if (this.btnNext != null)
        {
            this.btnNextListener = UIEventListener.Get(this.btnNext.gameObject);
            this.btnNextListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.title = ObjectUtil.Find<UILabel>("Anchor/Title", parent);
        this.hero = ObjectUtil.Find<UIModelLoader>("Hero", parent);
        // Each LabelName is looked up under its own loader, so the three labels share a node name
        // but not a path.
        this.labelName = ObjectUtil.Find<UILabel>("Hero/LabelName", parent);
        this.fromHero1 = ObjectUtil.Find<UIModelLoader>("FromHero1", parent);
        this.labelName1 = ObjectUtil.Find<UILabel>("FromHero1/LabelName", parent);
        this.fromHero2 = ObjectUtil.Find<UIModelLoader>("FromHero2", parent);
        this.labelName2 = ObjectUtil.Find<UILabel>("FromHero2/LabelName", parent);
        this.modelCamera = ObjectUtil.Find<Camera>("ModelCamera", parent);

        base.Initialite(buttonType, tips);
    }
}
