/*
 * Loads its prefab under this object, binds the panel's widgets to public fields by fixed relative
 * paths, and then hands over to the base class's Initialite. The left area holds a featured item,
 * three hero slots with their own child widgets, effect labels and team buttons. The right area
 * holds counters, two tabs and a looping hero list, and the bottom area holds the adventure, store
 * and sweep controls. Eight buttons share ButtonClickHandler, and the hero list feeds
 * OnContentUpdate and OnContentSelected. The nested PanelHeroList caches each list cell's child
 * widgets by its GameObject so that reused cells are resolved only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseFightPrepareUI : UIBase
{
    #region 属性
    public UIPanel herosTop;
    public UISprite arrowTips0;
    public UISprite arrowTips1;
    public UISprite arrowTips2;
    public ItemRender musouInfo;
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public UnityEngine.Transform star;
    public UILabel starCount;
    public UILabel musouName;
    public AwardStar musouStar;
    public UIGroup heros;
    public UIEventListener hero0;
    public PackageRender heroInfo;
    public UnityEngine.Transform elementInfo;
    public UISprite newTag;
    public UILabel newTip;
    public UILabel hostName;
    public UILabel tips;
    public UIEventListener hero1;
    public PackageRender heroInfo1;
    public UnityEngine.Transform elementInfo1;
    public UISprite newTag1;
    public UILabel newTip1;
    public UILabel hostName1;
    public UILabel tips1;
    public UIEventListener hero2;
    public PackageRender heroInfo2;
    public UnityEngine.Transform elementInfo2;
    public UISprite newTag2;
    public UILabel newTip2;
    public UILabel hostName2;
    public UILabel tips2;
    public UIZoomButton btnTeamEffect;
    public UIEventListener btnTeamEffectListener;
    public UILabel teamEffectInfo;
    public UILabel equipEffectInfo;
    public UILabel skillEffectInfo;
    public UIGroup team;
    public UIZoomButton btnTeam0;
    public UIEventListener btnTeam0Listener;
    public UIZoomButton btnTeam1;
    public UIEventListener btnTeam1Listener;
    public UIZoomButton btnTeam2;
    public UIEventListener btnTeam2Listener;
    public TweenScale countHero;
    public UILabel countHeroValue;
    public TweenScale countHero0;
    public UILabel countHeroValue0;
    public TweenScale countMusou;
    public UILabel countMusouValue;
    public TweenScale countMusou0;
    public UILabel countMusouValue0;
    public UIPanel scrollBarPanel;
    public UIScrollBar scrollBar;
    public UIGroup tabs;
    public TabRender tab0;
    public UILabel label;
    public UILabel label1;
    public TabRender tab1;
    public UILabel label2;
    public UILabel label3;
    public UILoopDraggablePanel heroList;
    public UILabel battleNum1;
    public UIZoomButton btnAdventure;
    public UIEventListener btnAdventureListener;
    public UnityEngine.Transform energy;
    public UILabel txtCost;
    public UIZoomButton btnStore;
    public UIEventListener btnStoreListener;
    public UILabel battleNum2;
    public UnityEngine.Transform sweep;
    public UIZoomButton btnSweep;
    public UIEventListener btnSweepListener;
    public UIZoomButton btnSweepTen;
    public UIEventListener btnSweepTenListener;
    public UISprite sweepIcon;
    public UILabel sweepTool;
    #endregion 属性

    #region 初始化
    /// <summary>
    /// Order matters here: the prefab is loaded first, the lookups then search under trans, and the
    /// base call comes last, after every field has been assigned. A lookup that misses leaves its
    /// field null. Only the buttons are checked before they are used.
    /// </summary>
    protected override void Initialite (UIBase.HomeButtonType buttonType, string tips = null)
    {
        UnityEngine.Transform trans = this.transform;
        // If assetId is null, the ?? falls back to the default prefab path. Any non-null assetId,
        // even an empty one, is passed through unchanged.
        UIBase.LoadUIPrefab(this.assetId ?? "Prefabs/Gui/FightPrepareUI", trans, false);
        // HerosTop is fetched as a UIPanel, and the three arrow sprites sit under it, one per hero
        // slot index.
        this.herosTop = ObjectUtil.Find<UIPanel>("LeftArea/HerosTop", trans);
        this.arrowTips0 = ObjectUtil.Find<UISprite>("LeftArea/HerosTop/ArrowTips0", trans);
        this.arrowTips1 = ObjectUtil.Find<UISprite>("LeftArea/HerosTop/ArrowTips1", trans);
        this.arrowTips2 = ObjectUtil.Find<UISprite>("LeftArea/HerosTop/ArrowTips2", trans);
        // The featured item is an ItemRender. The fields after it reach into that item's own
        // hierarchy for its frame, collection marker, count, strengthen level and star count, so
        // they depend on that item's child layout as well as this prefab's.
        this.musouInfo = ObjectUtil.Find<ItemRender>("LeftArea/Musou/MusouInfo", trans);
        this.frame = ObjectUtil.Find<UISprite>("LeftArea/Musou/MusouInfo/ItemInfo/Frame", trans);
        this.collectionTag = ObjectUtil.Find<UISprite>("LeftArea/Musou/MusouInfo/ItemInfo/CollectionInfo/CollectionTag", trans);
        this.collectionTip = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/CollectionInfo/CollectionTip", trans);
        this.numCount = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/NumCount", trans);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/StrengthenLevel", trans);
        this.star = ObjectUtil.Find<UnityEngine.Transform>("LeftArea/Musou/MusouInfo/ItemInfo/Star", trans);
        this.starCount = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/Star/StarCount", trans);
        this.musouName = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/MusouName", trans);
        this.musouStar = ObjectUtil.Find<AwardStar>("LeftArea/Musou/MusouInfo/MusouStar", trans);
        this.heros = ObjectUtil.Find<UIGroup>("LeftArea/Heros", trans);
        // Each hero slot is fetched directly as a UIEventListener rather than through
        // UIEventListener.Get. Nothing in this method assigns it a click handler, so its listener
        // only works if the prefab already carries one on that object.
        this.hero0 = ObjectUtil.Find<UIEventListener>("LeftArea/Heros/Hero0", trans);
        // Slot 0's fields have no suffix, while slots 1 and 2 use suffixes 1 and 2. All three
        // follow the same Hero{n}/HeroInfo/ElementInfo path shape, and that shape matches what
        // PanelHeroList.Get reads from a list cell.
        this.heroInfo = ObjectUtil.Find<PackageRender>("LeftArea/Heros/Hero0/HeroInfo", trans);
        this.elementInfo = ObjectUtil.Find<UnityEngine.Transform>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo", trans);
        this.newTag = ObjectUtil.Find<UISprite>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo/NewInfo/NewTag", trans);
        this.newTip = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo/NewInfo/NewTip", trans);
        this.hostName = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo/HostInfo/HostName", trans);
        // Tips sits beside HeroInfo, not inside it, so it stays separate from the PackageRender's
        // own widgets.
        this.tips = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero0/Tips", trans);
        this.hero1 = ObjectUtil.Find<UIEventListener>("LeftArea/Heros/Hero1", trans);
        this.heroInfo1 = ObjectUtil.Find<PackageRender>("LeftArea/Heros/Hero1/HeroInfo", trans);
        this.elementInfo1 = ObjectUtil.Find<UnityEngine.Transform>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo", trans);
        this.newTag1 = ObjectUtil.Find<UISprite>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo/NewInfo/NewTag", trans);
        this.newTip1 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo/NewInfo/NewTip", trans);
        this.hostName1 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo/HostInfo/HostName", trans);
        this.tips1 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero1/Tips", trans);
        this.hero2 = ObjectUtil.Find<UIEventListener>("LeftArea/Heros/Hero2", trans);
        this.heroInfo2 = ObjectUtil.Find<PackageRender>("LeftArea/Heros/Hero2/HeroInfo", trans);
        this.elementInfo2 = ObjectUtil.Find<UnityEngine.Transform>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo", trans);
        this.newTag2 = ObjectUtil.Find<UISprite>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo/NewInfo/NewTag", trans);
        this.newTip2 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo/NewInfo/NewTip", trans);
        this.hostName2 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo/HostInfo/HostName", trans);
        this.tips2 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero2/Tips", trans);
        // The team effect button is wired like every other button: it is bound only when found,
        // and its onClick is replaced with ButtonClickHandler.
        this.btnTeamEffect = ObjectUtil.Find<UIZoomButton>("LeftArea/Heros/BtnTeamEffect", trans);
        if (this.btnTeamEffect != null)
        {
            this.btnTeamEffectListener = UIEventListener.Get(this.btnTeamEffect.gameObject);
            this.btnTeamEffectListener.onClick = ButtonClickHandler;
        }
        // The three effect labels sit under separate TeamEffect, EquipEffect and SkillEffect
        // parents. Only the labels are kept, not those parent objects.
        this.teamEffectInfo = ObjectUtil.Find<UILabel>("LeftArea/Heros/TeamEffect/TeamEffectInfo", trans);
        this.equipEffectInfo = ObjectUtil.Find<UILabel>("LeftArea/Heros/EquipEffect/EquipEffectInfo", trans);
        this.skillEffectInfo = ObjectUtil.Find<UILabel>("LeftArea/Heros/SkillEffect/SkillEffectInfo", trans);
        // The team group and its three team buttons follow the same null-guarded wiring. Because
        // all of them share one handler, the handler receives the clicked object to tell them
        // apart.
        this.team = ObjectUtil.Find<UIGroup>("LeftArea/Team", trans);
        this.btnTeam0 = ObjectUtil.Find<UIZoomButton>("LeftArea/Team/BtnTeam0", trans);
        if (this.btnTeam0 != null)
        {
            this.btnTeam0Listener = UIEventListener.Get(this.btnTeam0.gameObject);
            this.btnTeam0Listener.onClick = ButtonClickHandler;
        }
        this.btnTeam1 = ObjectUtil.Find<UIZoomButton>("LeftArea/Team/BtnTeam1", trans);
        if (this.btnTeam1 != null)
        {
            this.btnTeam1Listener = UIEventListener.Get(this.btnTeam1.gameObject);
            this.btnTeam1Listener.onClick = ButtonClickHandler;
        }
        this.btnTeam2 = ObjectUtil.Find<UIZoomButton>("LeftArea/Team/BtnTeam2", trans);
        if (this.btnTeam2 != null)
        {
            this.btnTeam2Listener = UIEventListener.Get(this.btnTeam2.gameObject);
            this.btnTeam2Listener.onClick = ButtonClickHandler;
        }
        // The counters come in pairs: a TweenScale on the parent object and a UILabel under it.
        // Hero and musou each have a plain and a 0-suffixed variant.
        this.countHero = ObjectUtil.Find<TweenScale>("RightArea/CountHero", trans);
        this.countHeroValue = ObjectUtil.Find<UILabel>("RightArea/CountHero/CountHeroValue", trans);
        this.countHero0 = ObjectUtil.Find<TweenScale>("RightArea/CountHero0", trans);
        this.countHeroValue0 = ObjectUtil.Find<UILabel>("RightArea/CountHero0/CountHeroValue0", trans);
        this.countMusou = ObjectUtil.Find<TweenScale>("RightArea/CountMusou", trans);
        this.countMusouValue = ObjectUtil.Find<UILabel>("RightArea/CountMusou/CountMusouValue", trans);
        this.countMusou0 = ObjectUtil.Find<TweenScale>("RightArea/CountMusou0", trans);
        this.countMusouValue0 = ObjectUtil.Find<UILabel>("RightArea/CountMusou0/CountMusouValue0", trans);
        // The scroll bar lives inside its own UIPanel under RightArea, unlike BaseExpPool, where
        // it sits directly under the root.
        this.scrollBarPanel = ObjectUtil.Find<UIPanel>("RightArea/ScrollBarPanel", trans);
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("RightArea/ScrollBarPanel/Scroll Bar", trans);
        this.tabs = ObjectUtil.Find<UIGroup>("RightArea/Tabs", trans);
        // Each tab has two labels, one under SpriteSelectBkg and one under SpriteBkg. A caller
        // changing a tab's text would need to set both: label and label1 for Tab0, label2 and
        // label3 for Tab1.
        this.tab0 = ObjectUtil.Find<TabRender>("RightArea/Tabs/Tab0", trans);
        this.label = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab0/SpriteSelectBkg/Label", trans);
        this.label1 = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab0/SpriteBkg/Label", trans);
        this.tab1 = ObjectUtil.Find<TabRender>("RightArea/Tabs/Tab1", trans);
        this.label2 = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab1/SpriteSelectBkg/Label", trans);
        this.label3 = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab1/SpriteBkg/Label", trans);
        // The list cells are built from this prefab path. Its handlers are added with +=, so a
        // second Initialite on the same object would double each event.
        this.heroList = ObjectUtil.Find<UILoopDraggablePanel>("RightArea/HeroList", trans);
        this.heroList.PrefabPath = "Cell/FightPrepareUI_HeroList_Cell";
        this.heroList.onContentUpdate += OnContentUpdate;
        this.heroList.onContentSelected += OnContentSelected;

        this.battleNum1 = ObjectUtil.Find<UILabel>("RightBottomArea/BattleNum1", trans);
        // BattleNum1 and BattleNum2 are separate labels placed on either side of the adventure and
        // store buttons in the lookup order.
        this.btnAdventure = ObjectUtil.Find<UIZoomButton>("RightBottomArea/BtnAdventure", trans);
        if (this.btnAdventure != null)
        {
            this.btnAdventureListener = UIEventListener.Get(this.btnAdventure.gameObject);
            this.btnAdventureListener.onClick = ButtonClickHandler;
        }
        // Energy and TxtCost are children of the adventure button, so they are found under its
        // path and move with it in the hierarchy.
        this.energy = ObjectUtil.Find<UnityEngine.Transform>("RightBottomArea/BtnAdventure/Energy", trans);
        this.txtCost = ObjectUtil.Find<UILabel>("RightBottomArea/BtnAdventure/Energy/TxtCost", trans);
        // The store button is bound the same way as the others, and only when its lookup returns a
        // component.
        this.btnStore = ObjectUtil.Find<UIZoomButton>("RightBottomArea/BtnStore", trans);
        if (this.btnStore != null)
        {
            this.btnStoreListener = UIEventListener.Get(this.btnStore.gameObject);
            this.btnStoreListener.onClick = ButtonClickHandler;
        }
        this.battleNum2 = ObjectUtil.Find<UILabel>("RightBottomArea/BattleNum2", trans);
        // The sweep transform groups both sweep buttons, the icon and the tool label. It is kept
        // as a field so the whole group can be reached through one reference.
        this.sweep = ObjectUtil.Find<UnityEngine.Transform>("RightBottomArea/Sweep", trans);
        this.btnSweep = ObjectUtil.Find<UIZoomButton>("RightBottomArea/Sweep/BtnSweep", trans);
        if (this.btnSweep != null)
        {
            this.btnSweepListener = UIEventListener.Get(this.btnSweep.gameObject);
            this.btnSweepListener.onClick = ButtonClickHandler;
        }
        // BtnSweepTen gets the same ButtonClickHandler as BtnSweep and every other button here.
        this.btnSweepTen = ObjectUtil.Find<UIZoomButton>("RightBottomArea/Sweep/BtnSweepTen", trans);
        if (this.btnSweepTen != null)
        {
            this.btnSweepTenListener = UIEventListener.Get(this.btnSweepTen.gameObject);
            this.btnSweepTenListener.onClick = ButtonClickHandler;
        }
        this.sweepIcon = ObjectUtil.Find<UISprite>("RightBottomArea/Sweep/SweepIcon", trans);
        this.sweepTool = ObjectUtil.Find<UILabel>("RightBottomArea/Sweep/SweepTool", trans);

        // Called only after every lookup and wiring step above, passing on the buttonType and tips
        // this method received.
        base.Initialite(buttonType, tips);
    }
    #endregion 初始化

    /// <summary>
    /// This class has the same shape as BaseExpPool.PanelHeroList but is a separate nested type.
    /// Its static dictionary is shared by all instances of this outer class and not with
    /// BaseExpPool.
    /// </summary>
    protected static class PanelHeroList
    {
        #region 属性
        /// <summary>
        /// Keys are cell GameObjects. Entries are only ever added, never removed, in this class.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        #endregion 属性

        #region 函数
        /// <summary>
        /// On a cache hit, this returns the stored Cell without touching the hierarchy. A null
        /// argument throws from ContainsKey.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            if (CellDict.ContainsKey(cell))
            {
                return CellDict[cell];
            }

            // On a miss, it runs four lookups relative to the cell. Any child that is not found
            // leaves that Cell field null, and the null is cached along with the rest.
            UnityEngine.Transform trans = cell.transform;
            Cell formCell = new Cell();
            formCell.ElementInfo = ObjectUtil.Find<UnityEngine.Transform>("ElementInfo", trans);
            formCell.NewTag = ObjectUtil.Find<UISprite>("ElementInfo/NewInfo/NewTag", trans);
            formCell.NewTip = ObjectUtil.Find<UILabel>("ElementInfo/NewInfo/NewTip", trans);
            formCell.HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", trans);
            // Storing the entry before returning means every later Get for this GameObject skips
            // the lookups. For example, a list that reuses six cells performs 24 lookups in total,
            // however far it scrolls.
            CellDict[cell] = formCell;
            return formCell;
        }
        #endregion 函数

        #region 类型
        /// <summary>
        /// Cell is a struct, so both the dictionary and the callers hold copies. Changing a
        /// returned Cell's field does not update the cache.
        /// </summary>
        public struct Cell
        {
            #region 属性
            public UnityEngine.Transform ElementInfo;
            public UISprite NewTag;
            public UILabel NewTip;
            public UILabel HostName;
            #endregion 属性
        }
        #endregion 类型
    }
}
