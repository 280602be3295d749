/*
 * Loads the friend home screen prefab under this object and binds public fields to its widgets by
 * hierarchy path. Initialite does all the work in one pass: it loads the prefab, looks up each
 * child, attaches one shared click handler to every button it finds, and then calls the base
 * initializer. Each path string is resolved against this object's transform, so renaming or moving
 * a node in the prefab breaks the lookup for that field.
 */
using UnityEngine;

public class BaseFriendMainUI : UIBase
{
    public UIAnchor rightAnchor;
    public Transform friendHomeRight;
    public UIZoomButton btnFight;
    public UIEventListener btnFightListener;
    public UIZoomButton btnApplyLim;
    public UIEventListener btnApplyLimListener;
    public UIZoomButton btnFriendship;
    public UIEventListener btnFriendshipListener;
    public UIZoomButton btnApply;
    public UIEventListener btnApplyListener;
    public UIZoomButton btnFriendHero;
    public UIEventListener btnFriendHeroListener;
    public UIZoomButton btnDeleteFriend;
    public UIEventListener btnDeleteFriendListener;
    public UIGroup team;
    public UILabel labelName;
    /// <summary>
    /// Bound to the label under Team/Hero2, not Hero1; no field in this class reads Hero1's label.
    /// </summary>
    public UILabel labelName1;
    public Camera modelCamera;
    public UIAnchor topLeftAnchor;
    /// <summary>
    /// Held as a plain Transform, so unlike the UIZoomButton fields it gets no click listener here.
    /// </summary>
    public Transform btnVip;
    public UISprite vipBkg;
    public UITextCounter fightLabel;
    public TeamlevelRender level;
    public UISprite levelBkg;
    public UISprite levelTag0;
    public UISprite levelTag1;
    public UISprite levelTag2;
    public UILabel nameLabel;
    public UILabel noticeLabel;
    public UIZoomButton btnGroup;
    public UIEventListener btnGroupListener;

    /// <summary>
    /// The prefab must be loaded before any lookup, because every Find call below searches the
    /// hierarchy that load creates under content.
    /// </summary>
    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        Transform content = base.transform;
        // The null-coalescing operator only falls back when assetId is null, so an empty assetId
        // string is still passed on as the path.
        UIBase.LoadUIPrefab(assetId ?? "Prefabs/Gui/FriendMainUI", content, false);
        this.rightAnchor = ObjectUtil.Find<UIAnchor>("RightAnchor", content);
        this.friendHomeRight = ObjectUtil.Find<Transform>("RightAnchor/FriendHomeRight", content);
        this.btnFight = ObjectUtil.Find<UIZoomButton>("RightAnchor/FriendHomeRight/BtnFight", content);
        // The listener is attached only when the lookup returns a button; otherwise the listener
        // field stays unassigned and that button has no handler.
        if (this.btnFight != null)
        {
            this.btnFightListener = UIEventListener.Get(this.btnFight.gameObject);
            // The delegate is assigned with = rather than +=, so it replaces any onClick handler
            // already on that listener. All seven buttons share ButtonClickHandler, so that
            // handler has to tell them apart by the GameObject it receives.
            this.btnFightListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnApplyLim = ObjectUtil.Find<UIZoomButton>("RightAnchor/FriendHomeRight/BtnApplyLim", content);
        if (this.btnApplyLim != null)
        {
            this.btnApplyLimListener = UIEventListener.Get(this.btnApplyLim.gameObject);
            this.btnApplyLimListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnFriendship = ObjectUtil.Find<UIZoomButton>("RightAnchor/FriendHomeRight/BtnFriendship", content);
        if (this.btnFriendship != null)
        {
            this.btnFriendshipListener = UIEventListener.Get(this.btnFriendship.gameObject);
            this.btnFriendshipListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnApply = ObjectUtil.Find<UIZoomButton>("RightAnchor/FriendHomeRight/BtnApply", content);
        if (this.btnApply != null)
        {
            this.btnApplyListener = UIEventListener.Get(this.btnApply.gameObject);
            this.btnApplyListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnFriendHero = ObjectUtil.Find<UIZoomButton>("RightAnchor/FriendHomeRight/BtnFriendHero", content);
        if (this.btnFriendHero != null)
        {
            this.btnFriendHeroListener = UIEventListener.Get(this.btnFriendHero.gameObject);
            this.btnFriendHeroListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnDeleteFriend = ObjectUtil.Find<UIZoomButton>("RightAnchor/FriendHomeRight/BtnDeleteFriend", content);
        if (this.btnDeleteFriend != null)
        {
            this.btnDeleteFriendListener = UIEventListener.Get(this.btnDeleteFriend.gameObject);
            this.btnDeleteFriendListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // These lookups have no null check: a missing node leaves its field holding whatever Find
        // returns, and nothing further is set up for it.
        this.team = ObjectUtil.Find<UIGroup>("Team", content);
        this.labelName = ObjectUtil.Find<UILabel>("Team/Hero0/LabelName", content);
        this.labelName1 = ObjectUtil.Find<UILabel>("Team/Hero2/LabelName", content);
        this.modelCamera = ObjectUtil.Find<Camera>("ModelCamera", content);
        this.topLeftAnchor = ObjectUtil.Find<UIAnchor>("TopLeftAnchor", content);
        this.btnVip = ObjectUtil.Find<Transform>("TopLeftAnchor/BtnVip", content);
        this.vipBkg = ObjectUtil.Find<UISprite>("TopLeftAnchor/BtnVip/VipBkg", content);
        this.fightLabel = ObjectUtil.Find<UITextCounter>("TopLeftAnchor/Fight/FightLabel", content);
        this.level = ObjectUtil.Find<TeamlevelRender>("TopLeftAnchor/Level", content);
        this.levelBkg = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/LevelBkg", content);
        this.levelTag0 = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/levelTag0", content);
        this.levelTag1 = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/levelTag1", content);
        this.levelTag2 = ObjectUtil.Find<UISprite>("TopLeftAnchor/Level/levelTag2", content);
        this.nameLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Level/Name/NameLabel", content);
        this.noticeLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Notice/NoticeLabel", content);
        this.btnGroup = ObjectUtil.Find<UIZoomButton>("TopLeftAnchor/BtnGroup", content);
        if (this.btnGroup != null)
        {
            this.btnGroupListener = UIEventListener.Get(this.btnGroup.gameObject);
            this.btnGroupListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // The base call runs last, so every field above has already been assigned, and every
        // handler attached, by the time it runs.
        base.Initialite(buttonType, tips);
    }
}
