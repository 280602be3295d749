/*
 * Builds the boss main screen by loading a prefab under this component's transform and binding
 * each named child to a public field, so derived code can reach the buttons, sprites, ranking
 * group and player list. Every button that is found has its NGUI click listener set to the shared
 * ButtonClickHandler. The player list gets a cell prefab path and three content callbacks. The
 * base Initialite runs only after all binding is done.
 */
using UnityEngine;

public class BaseBossMainUI : UIBase
{
    public BossDetailInfo bossInfo;
    public UIZoomButton btnHelp;
    public UIEventListener btnHelpListener;
    public UISprite btnHelpbg;
    public UISprite btnHelpbg2;
    public UIZoomButton btnOK;
    public UIEventListener btnOKListener;
    public UIZoomButton btnExchange;
    public UIEventListener btnExchangeListener;
    public UIZoomButton btnAwardView;
    public UIEventListener btnAwardViewListener;
    public UIZoomButton btnAwardTake;
    public UIEventListener btnAwardTakeListener;
    public TweenScale awardCount;
    public UILabel transformCountLabel;
    public UIZoomButton btnBossInfo;
    public UIEventListener btnBossInfoListener;
    public UIZoomButton btnStore;
    public UIEventListener btnStoreListener;
    public UILoopDraggablePanel playerList;
    public UIGroup rankGroup;
    public UIZoomButton btnRank;
    public UIEventListener btnRankListener;
    public UISprite sprite;
    public UISprite sprite2;
    public UISprite sprite1;
    public UIZoomButton btnRankTop;
    public UIEventListener btnRankTopListener;
    public UISprite sprite3;
    public UISprite sprite21;
    public UISprite sprite11;
    public UIScrollBar scrollBar;
    
    /// <summary>
    /// Order matters here. The prefab must exist under this transform before any lookup, because
    /// every Find searches from that same transform. base.Initialite comes last so that it runs
    /// with every field already set. tips is passed through unchanged.
    /// </summary>
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform parent = this.transform;
        // When assetId is null the default BossMainUI path is used; otherwise assetId is loaded
        // exactly as given.
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/BossMainUI" : this.assetId,parent, false);
        this.bossInfo = ObjectUtil.Find<BossDetailInfo>("BossInfo", parent);
        this.btnHelp = ObjectUtil.Find<UIZoomButton>("BtnHelp", parent);
        // Buttons are null-checked. If the lookup yields null, both btnHelp and btnHelpListener
        // stay null instead of failing, and code that uses these fields must allow for that.
        if (this.btnHelp != null)
        {
            this.btnHelpListener = UIEventListener.Get(this.btnHelp.gameObject);
            // Plain assignment replaces any onClick delegate already on the listener rather than
            // adding one. Every button on this screen shares ButtonClickHandler, which receives
            // the clicked GameObject to tell the buttons apart.
            this.btnHelpListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // These two sprites are children of the help button, so their paths start with BtnHelp/.
        // They are looked up without a check and stay null if absent.
        this.btnHelpbg = ObjectUtil.Find<UISprite>("BtnHelp/BtnHelpbg", parent);
        this.btnHelpbg2 = ObjectUtil.Find<UISprite>("BtnHelp/BtnHelpbg2", parent);
        this.btnOK = ObjectUtil.Find<UIZoomButton>("BtnOK", parent);
        if (this.btnOK != null)
        {
            this.btnOKListener = UIEventListener.Get(this.btnOK.gameObject);
            this.btnOKListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnExchange = ObjectUtil.Find<UIZoomButton>("BtnExchange", parent);
        if (this.btnExchange != null)
        {
            this.btnExchangeListener = UIEventListener.Get(this.btnExchange.gameObject);
            this.btnExchangeListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnAwardView = ObjectUtil.Find<UIZoomButton>("BtnAwardView", parent);
        if (this.btnAwardView != null)
        {
            this.btnAwardViewListener = UIEventListener.Get(this.btnAwardView.gameObject);
            this.btnAwardViewListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnAwardTake = ObjectUtil.Find<UIZoomButton>("BtnAwardTake", parent);
        if (this.btnAwardTake != null)
        {
            this.btnAwardTakeListener = UIEventListener.Get(this.btnAwardTake.gameObject);
            this.btnAwardTakeListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // The award badge nests under BtnAwardTake: awardCount is its TweenScale and
        // transformCountLabel is the label inside it. Both are read by full path from the root
        // transform.
        this.awardCount = ObjectUtil.Find<TweenScale>("BtnAwardTake/AwardCount", parent);
        this.transformCountLabel = ObjectUtil.Find<UILabel>("BtnAwardTake/AwardCount/TransformCountLabel", parent);
        this.btnBossInfo = ObjectUtil.Find<UIZoomButton>("BtnBossInfo", parent);
        if (this.btnBossInfo != null)
        {
            this.btnBossInfoListener = UIEventListener.Get(this.btnBossInfo.gameObject);
            this.btnBossInfoListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnStore = ObjectUtil.Find<UIZoomButton>("BtnStore", parent);
        if (this.btnStore != null)
        {
            this.btnStoreListener = UIEventListener.Get(this.btnStore.gameObject);
            this.btnStoreListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // Unlike the buttons, playerList is used right away without a null check, so the prefab
        // must contain ListTable/PlayerList for the following lines to run.
        this.playerList = ObjectUtil.Find<UILoopDraggablePanel>("ListTable/PlayerList", parent);
        // Names the cell prefab that the loop panel uses for its rows, and is set before the
        // callbacks are attached.
        this.playerList.PrefabPath = "Cell/BossMainUI_PlayerList_Cell";
        // Click, update and selection all route to handlers inherited from the base. This screen
        // is the only one here that also subscribes onContentClick.
        this.playerList.onContentClick += new UILoopDraggablePanel.OnContentClick(this.OnContentClick);
        this.playerList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
        this.playerList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
        this.rankGroup = ObjectUtil.Find<UIGroup>("RankGroup", parent);
        this.btnRank = ObjectUtil.Find<UIZoomButton>("RankGroup/BtnRank", parent);
        if (this.btnRank != null)
        {
            this.btnRankListener = UIEventListener.Get(this.btnRank.gameObject);
            this.btnRankListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // The three sprites under each rank button share child names, so the field suffixes
        // differ. BtnRank gives sprite, sprite2 and sprite1; BtnRankTop gives sprite3, sprite21
        // and sprite11.
        this.sprite = ObjectUtil.Find<UISprite>("RankGroup/BtnRank/Sprite", parent);
        this.sprite2 = ObjectUtil.Find<UISprite>("RankGroup/BtnRank/Sprite2", parent);
        this.sprite1 = ObjectUtil.Find<UISprite>("RankGroup/BtnRank/Sprite1", parent);
        this.btnRankTop = ObjectUtil.Find<UIZoomButton>("RankGroup/BtnRankTop", parent);
        if (this.btnRankTop != null)
        {
            this.btnRankTopListener = UIEventListener.Get(this.btnRankTop.gameObject);
            this.btnRankTopListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.sprite3 = ObjectUtil.Find<UISprite>("RankGroup/BtnRankTop/Sprite", parent);
        this.sprite21 = ObjectUtil.Find<UISprite>("RankGroup/BtnRankTop/Sprite2", parent);
        this.sprite11 = ObjectUtil.Find<UISprite>("RankGroup/BtnRankTop/Sprite1", parent);
        // The child name contains a space and is looked up at the root, not under ListTable.
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", parent);
        base.Initialite(buttonType, tips);
    }
}
