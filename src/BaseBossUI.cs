using UnityEngine;

/// <summary>
/// Binds buttons in Initialite, and loads the BattleUI prefab, not a
/// boss-named one.
/// </summary>
public class BaseBossUI : UIBase
{
    public UIZoomButton BtnRank;
    public UIZoomButton BtnRankTop;
    public UIZoomButton BtnAwardView;
    public UIZoomButton BtnAwardTake;
    public UIZoomButton BtnBossInfo;
    public UIZoomButton BtnExchange;
    public UIZoomButton BtnStore;
    public UIZoomButton BtnOK;
    public UILoopDraggablePanel PlayerList;
    
    protected override void Initialite( HomeButtonType buttonType, string tips = null)
    {
        // assetId is not consulted, so this prefab cannot be overridden.
        UIBase.LoadUIPrefab("Prefabs/Gui/BattleUI", this.transform, false);
        // GetComponent is called directly on the Find result. If any child is missing,
        // binding fails, unlike the null-checked screens.
        BtnRank = ObjectUtil.Find("BtnRank", this.transform).GetComponent<UIZoomButton>();
        BtnRankTop = ObjectUtil.Find("BtnRankTop", this.transform).GetComponent<UIZoomButton>();
        BtnAwardView = ObjectUtil.Find("BtnAwardView", this.transform).GetComponent<UIZoomButton>();
        BtnAwardTake = ObjectUtil.Find("BtnAwardTake", this.transform).GetComponent<UIZoomButton>();
        BtnBossInfo = ObjectUtil.Find("BtnBossInfo", this.transform).GetComponent<UIZoomButton>();
        BtnExchange = ObjectUtil.Find("BtnExchange", this.transform).GetComponent<UIZoomButton>();
        BtnStore = ObjectUtil.Find("BtnStore", this.transform).GetComponent<UIZoomButton>();
        BtnOK = ObjectUtil.Find("BtnOK", this.transform).GetComponent<UIZoomButton>();
        base.Initialite(buttonType, tips);
    }
}
