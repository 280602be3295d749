/*
 * Binds the daily activity screen to its loaded prefab so that later code can reach each widget
 * through a named field. Initialite loads the prefab, either from assetId or from a default path.
 * It then looks up every widget under the same transform, one section at a time under
 * contents/Box: Arenas, BloodyBattle, DragonSlayTower, GlobalBOSS and four LimitDungeonDaily
 * blocks, plus a scroll bar. Every challenge button that is found sends its clicks to the one
 * shared ButtonClickHandler. The base Initialite runs only after every field has been assigned.
 */
using UnityEngine;

/// <summary>
/// Every field starts null and is set only inside Initialite, so any code that reads a field before
/// that call gets null.
/// </summary>
public class BaseDailyActivityUI : UIBase
{
    /// <summary>
    /// Drag scroll view at contents/Box; every activity section is looked up as a child of this
    /// node.
    /// </summary>
    public UIDragScrollView box = null;
    /// <summary>
    /// Fields from arenas to rankPerent belong to the Arenas section. Number suffixes count per
    /// widget kind in lookup order, not per section: count3 and countLabel4, for example, both sit
    /// under LimitDungeonDaily2.
    /// </summary>
    public ActivityUI arenas = null;
    /// <summary>
    /// Tween on the section's Count node; countLabel is the label inside that node.
    /// </summary>
    public TweenScale count = null;
    public UILabel countLabel = null;
    public UISprite lockSp = null;
    public UILabel activeDescription = null;
    public UIZoomButton btnChallenge = null;
    /// <summary>
    /// Stays null when the button lookup comes back null, because the listener is only fetched
    /// inside the null check.
    /// </summary>
    public UIEventListener btnChallengeListener = null;
    public UILabel rankValue = null;
    public UILabel rankPerent = null;
    /// <summary>
    /// BloodyBattle section, whose widgets carry suffix 1, plus a BloodWarLoseNum component, a
    /// lose-time label and a name label.
    /// </summary>
    public ActivityUI bloodyBattle = null;
    public TweenScale count1 = null;
    public UILabel countLabel1 = null;
    public UISprite lockSp1 = null;
    public UIZoomButton btnChallenge1 = null;
    public UIEventListener btnChallenge1Listener = null;
    public BloodWarLoseNum loseNum = null;
    public UILabel textLoseTime = null;
    public UILabel activeName = null;
    public UILabel activeDescription1 = null;
    /// <summary>
    /// DragonSlayTower section. Unlike Arenas, it has a tower time label and its rank labels use
    /// suffix 1.
    /// </summary>
    public ActivityUI dragonSlayTower = null;
    public UILabel activeDescription2 = null;
    public UISprite lockSp2 = null;
    public UILabel towerTimeText = null;
    public UIZoomButton btnChallenge2 = null;
    public UIEventListener btnChallenge2Listener = null;
    public UILabel rankValue1 = null;
    public UILabel rankPerent1 = null;
    public TweenScale count2 = null;
    public UILabel countLabel2 = null;
    /// <summary>
    /// GlobalBOSS section: only a count label, rank labels and a target name are looked up here,
    /// with no count tween, lock sprite or challenge button.
    /// </summary>
    public ActivityUI globalBOSS = null;
    public UILabel countLabel3 = null;
    public UILabel rankValue2 = null;
    public UILabel rankPerent2 = null;
    public UILabel targetName = null;
    /// <summary>
    /// Although named 2, this section is looked up before LimitDungeonDaily1, so it takes the lower
    /// suffixes (count3, countLabel4, btnChallenge3). It is the only section with two item renders.
    /// </summary>
    public ActivityUI limitDungeonDaily2 = null;
    public TweenScale count3 = null;
    public UILabel countLabel4 = null;
    public UILabel activeDescription3 = null;
    public UIZoomButton btnChallenge3 = null;
    public UIEventListener btnChallenge3Listener = null;
    public ItemRender itemInfo = null;
    public UILabel starCount = null;
    public ItemRender itemInfo2 = null;
    public UILabel starCount1 = null;
    /// <summary>
    /// Holds itemInfo1 and starCount2, so its item widgets do not share a suffix with its
    /// count3-style widgets (count4, countLabel5).
    /// </summary>
    public ActivityUI limitDungeonDaily1 = null;
    public ItemRender itemInfo1 = null;
    public UILabel starCount2 = null;
    public TweenScale count4 = null;
    public UILabel countLabel5 = null;
    public UILabel activeDescription4 = null;
    public UIZoomButton btnChallenge4 = null;
    public UIEventListener btnChallenge4Listener = null;
    /// <summary>
    /// LimitDungeonDaily3 and LimitDungeonDaily4 each store a star count label but no ItemRender
    /// field.
    /// </summary>
    public ActivityUI limitDungeonDaily3 = null;
    public TweenScale count5 = null;
    public UILabel countLabel6 = null;
    public UILabel activeDescription5 = null;
    public UIZoomButton btnChallenge5 = null;
    public UIEventListener btnChallenge5Listener = null;
    public UILabel starCount3 = null;
    public ActivityUI limitDungeonDaily4 = null;
    public TweenScale count6 = null;
    public UILabel countLabel7 = null;
    public UILabel activeDescription6 = null;
    public UIZoomButton btnChallenge6 = null;
    public UIEventListener btnChallenge6Listener = null;
    public UILabel starCount4 = null;
    /// <summary>
    /// Looked up at the root as "Scroll Bar", outside contents.
    /// </summary>
    public UIScrollBar scrollBar = null;

    /// <summary>
    /// Fills every field by relative path lookups, wires the challenge buttons, then hands control
    /// to the base class. Lookup order decides nothing except which field is filled, but the whole
    /// sequence must follow the prefab load.
    /// </summary>
    protected override void Initialite( HomeButtonType buttonType, string tips = null)
    {
        // Held once and passed to the prefab load and to every lookup, so all paths are relative
        // to this object.
        Transform trans = this.transform;
        // A non-null assetId replaces the default prefab path. Because the lookups below use fixed
        // paths, any replacement prefab needs the same child layout for the fields to be filled.
        LoadUIPrefab( ( this.assetId == null ) ? "Prefabs/Gui/DailyActivityUI" : this.assetId, trans, false );
        // Paths separate hierarchy levels with '/', so "contents/Box" is the Box child of the
        // contents child.
        this.box = ObjectUtil.Find<UIDragScrollView>("contents/Box", trans);
        this.arenas = ObjectUtil.Find<ActivityUI>("contents/Box/Arenas", trans);
        this.count = ObjectUtil.Find<TweenScale>("contents/Box/Arenas/Count", trans);
        this.countLabel = ObjectUtil.Find<UILabel>("contents/Box/Arenas/Count/CountLabel", trans);
        this.lockSp = ObjectUtil.Find<UISprite>("contents/Box/Arenas/LockSp", trans);
        this.activeDescription = ObjectUtil.Find<UILabel>("contents/Box/Arenas/ActiveDescription", trans);
        this.btnChallenge = ObjectUtil.Find<UIZoomButton>("contents/Box/Arenas/BtnChallenge", trans);
        // Only a found button gets a listener. A prefab without this node leaves both the button
        // and its listener fields null, with no error raised here.
        if (this.btnChallenge != null)
        {
            this.btnChallengeListener = UIEventListener.Get(this.btnChallenge.gameObject);
            // Plain assignment replaces any click delegate already on that listener rather than
            // adding to it. NGUI passes the clicked GameObject, which is what lets one handler
            // serve every button.
            this.btnChallengeListener.onClick = ButtonClickHandler;
        }
        this.rankValue = ObjectUtil.Find<UILabel>("contents/Box/Arenas/Rank/RankValue", trans);
        this.rankPerent = ObjectUtil.Find<UILabel>("contents/Box/Arenas/Rank/RankPerent", trans);
        this.bloodyBattle = ObjectUtil.Find<ActivityUI>("contents/Box/BloodyBattle", trans);
        this.count1 = ObjectUtil.Find<TweenScale>("contents/Box/BloodyBattle/Count", trans);
        this.countLabel1 = ObjectUtil.Find<UILabel>("contents/Box/BloodyBattle/Count/CountLabel", trans);
        this.lockSp1 = ObjectUtil.Find<UISprite>("contents/Box/BloodyBattle/LockSp", trans);
        this.btnChallenge1 = ObjectUtil.Find<UIZoomButton>("contents/Box/BloodyBattle/BtnChallenge", trans);
        if (this.btnChallenge1 != null)
        {
            this.btnChallenge1Listener = UIEventListener.Get(this.btnChallenge1.gameObject);
            this.btnChallenge1Listener.onClick = ButtonClickHandler;
        }
        this.loseNum = ObjectUtil.Find<BloodWarLoseNum>("contents/Box/BloodyBattle/LoseNum", trans);
        this.textLoseTime = ObjectUtil.Find<UILabel>("contents/Box/BloodyBattle/TextLoseTime", trans);
        this.activeName = ObjectUtil.Find<UILabel>("contents/Box/BloodyBattle/ActiveName", trans);
        this.activeDescription1 = ObjectUtil.Find<UILabel>("contents/Box/BloodyBattle/ActiveDescription", trans);
        this.dragonSlayTower = ObjectUtil.Find<ActivityUI>("contents/Box/DragonSlayTower", trans);
        this.activeDescription2 = ObjectUtil.Find<UILabel>("contents/Box/DragonSlayTower/ActiveDescription", trans);
        this.lockSp2 = ObjectUtil.Find<UISprite>("contents/Box/DragonSlayTower/LockSp", trans);
        this.towerTimeText = ObjectUtil.Find<UILabel>("contents/Box/DragonSlayTower/TowerTimeText", trans);
        this.btnChallenge2 = ObjectUtil.Find<UIZoomButton>("contents/Box/DragonSlayTower/BtnChallenge", trans);
        if (this.btnChallenge2 != null)
        {
            this.btnChallenge2Listener = UIEventListener.Get(this.btnChallenge2.gameObject);
            this.btnChallenge2Listener.onClick = ButtonClickHandler;
        }
        this.rankValue1 = ObjectUtil.Find<UILabel>("contents/Box/DragonSlayTower/Rank/RankValue", trans);
        this.rankPerent1 = ObjectUtil.Find<UILabel>("contents/Box/DragonSlayTower/Rank/RankPerent", trans);
        this.count2 = ObjectUtil.Find<TweenScale>("contents/Box/DragonSlayTower/Count", trans);
        this.countLabel2 = ObjectUtil.Find<UILabel>("contents/Box/DragonSlayTower/Count/CountLabel", trans);
        // This section skips the Count tween and goes straight to the label inside Count.
        this.globalBOSS = ObjectUtil.Find<ActivityUI>("contents/Box/GlobalBOSS", trans);
        this.countLabel3 = ObjectUtil.Find<UILabel>("contents/Box/GlobalBOSS/Count/CountLabel", trans);
        this.rankValue2 = ObjectUtil.Find<UILabel>("contents/Box/GlobalBOSS/Rank/RankValue", trans);
        this.rankPerent2 = ObjectUtil.Find<UILabel>("contents/Box/GlobalBOSS/Rank/RankPerent", trans);
        this.targetName = ObjectUtil.Find<UILabel>("contents/Box/GlobalBOSS/TargetName", trans);
        this.limitDungeonDaily2 = ObjectUtil.Find<ActivityUI>("contents/Box/LimitDungeonDaily2", trans);
        this.count3 = ObjectUtil.Find<TweenScale>("contents/Box/LimitDungeonDaily2/Count", trans);
        this.countLabel4 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily2/Count/CountLabel", trans);
        this.activeDescription3 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily2/ActiveDescription", trans);
        this.btnChallenge3 = ObjectUtil.Find<UIZoomButton>("contents/Box/LimitDungeonDaily2/BtnChallenge", trans);
        if (this.btnChallenge3 != null)
        {
            this.btnChallenge3Listener = UIEventListener.Get(this.btnChallenge3.gameObject);
            this.btnChallenge3Listener.onClick = ButtonClickHandler;
        }
        // Two item slots under ItemRoot; each star count path runs through its own ItemInfo node,
        // so starCount belongs to itemInfo and starCount1 to itemInfo2.
        this.itemInfo = ObjectUtil.Find<ItemRender>("contents/Box/LimitDungeonDaily2/ItemRoot/ItemInfo", trans);
        this.starCount = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily2/ItemRoot/ItemInfo/Star/StarCount", trans);
        this.itemInfo2 = ObjectUtil.Find<ItemRender>("contents/Box/LimitDungeonDaily2/ItemRoot/ItemInfo2", trans);
        this.starCount1 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily2/ItemRoot/ItemInfo2/Star/StarCount", trans);
        this.limitDungeonDaily1 = ObjectUtil.Find<ActivityUI>("contents/Box/LimitDungeonDaily1", trans);
        this.itemInfo1 = ObjectUtil.Find<ItemRender>("contents/Box/LimitDungeonDaily1/ItemRoot/ItemInfo", trans);
        this.starCount2 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily1/ItemRoot/ItemInfo/Star/StarCount", trans);
        this.count4 = ObjectUtil.Find<TweenScale>("contents/Box/LimitDungeonDaily1/Count", trans);
        this.countLabel5 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily1/Count/CountLabel", trans);
        this.activeDescription4 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily1/ActiveDescription", trans);
        this.btnChallenge4 = ObjectUtil.Find<UIZoomButton>("contents/Box/LimitDungeonDaily1/BtnChallenge", trans);
        if (this.btnChallenge4 != null)
        {
            this.btnChallenge4Listener = UIEventListener.Get(this.btnChallenge4.gameObject);
            this.btnChallenge4Listener.onClick = ButtonClickHandler;
        }
        this.limitDungeonDaily3 = ObjectUtil.Find<ActivityUI>("contents/Box/LimitDungeonDaily3", trans);
        this.count5 = ObjectUtil.Find<TweenScale>("contents/Box/LimitDungeonDaily3/Count", trans);
        this.countLabel6 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily3/Count/CountLabel", trans);
        this.activeDescription5 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily3/ActiveDescription", trans);
        this.btnChallenge5 = ObjectUtil.Find<UIZoomButton>("contents/Box/LimitDungeonDaily3/BtnChallenge", trans);
        if (this.btnChallenge5 != null)
        {
            this.btnChallenge5Listener = UIEventListener.Get(this.btnChallenge5.gameObject);
            this.btnChallenge5Listener.onClick = ButtonClickHandler;
        }
        // The path passes through ItemRoot/ItemInfo even though that ItemInfo node is not stored
        // in a field.
        this.starCount3 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily3/ItemRoot/ItemInfo/Star/StarCount", trans);
        this.limitDungeonDaily4 = ObjectUtil.Find<ActivityUI>("contents/Box/LimitDungeonDaily4", trans);
        this.count6 = ObjectUtil.Find<TweenScale>("contents/Box/LimitDungeonDaily4/Count", trans);
        this.countLabel7 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily4/Count/CountLabel", trans);
        this.activeDescription6 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily4/ActiveDescription", trans);
        this.btnChallenge6 = ObjectUtil.Find<UIZoomButton>("contents/Box/LimitDungeonDaily4/BtnChallenge", trans);
        if (this.btnChallenge6 != null)
        {
            this.btnChallenge6Listener = UIEventListener.Get(this.btnChallenge6.gameObject);
            this.btnChallenge6Listener.onClick = ButtonClickHandler;
        }
        this.starCount4 = ObjectUtil.Find<UILabel>("contents/Box/LimitDungeonDaily4/ItemRoot/ItemInfo/Star/StarCount", trans);
        // The only lookup outside contents; it is relative to the root transform.
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", trans);
        // Called last, after every field and listener has been set.
        base.Initialite(buttonType, tips);
    }
}
