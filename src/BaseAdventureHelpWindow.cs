
/*
 * Loads the AdventureHelpWindow prefab, or the one named by assetId, stores its background sprite
 * and text label, and then runs UIBase's setup; no click handlers are wired here.
 */
using UnityEngine;

public class BaseAdventureHelpWindow : UIBase
{
    public UISprite backGround;
    public UILabel adventureTxt;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        Transform transform = this.transform;
        LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/AdventureHelpWindow" : this.assetId, transform, false);
        backGround = ObjectUtil.Find<UISprite>("BackGround", transform);
        adventureTxt = ObjectUtil.Find<UILabel>("AdventureTxt", transform);
        
        base.Initialite(buttonType, tips);
    }
}
