/*
 * Binds a hero-package screen to its prefab. Initialite loads the prefab with this object's
 * transform as parent, then fills every public field by a fixed child path. It also wires each
 * button click into the shared ButtonClickHandler before handing off to the base Initialite. The
 * left area holds one item display and three parallel hero slots; the right area holds counters,
 * package controls, a recycled scrolling list and two tabs. Rows of that list are read through
 * PanelHeroList, a static cache that resolves each row's child widgets once per row GameObject.
 */
using UnityEngine;

public class BaseHeroPackageUI : UIBase
{

    /// <summary>
    /// arrowTips0 to arrowTips2 are children of the herosTop panel at LeftArea/HerosTop.
    /// </summary>
    public UIPanel herosTop;
    public UISprite arrowTips0;
    public UISprite arrowTips1;
    public UISprite arrowTips2;
    /// <summary>
    /// musouInfo is the ItemRender at LeftArea/Musou/MusouInfo; frame through starCount below are
    /// nested under its ItemInfo child, so they belong to that one item display.
    /// </summary>
    public ItemRender musouInfo;
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public Transform star;
    public UILabel starCount;
    public UILabel musouName;
    public AwardStar musouStar;
    public UIGroup heros;
    /// <summary>
    /// Hero slot 0: hero0 is the listener on the slot root, and heroInfo, elementInfo, newTag,
    /// newTip, hostName and tips are its descendants. Fields ending in 1 and 2 repeat this layout
    /// for Hero1 and Hero2.
    /// </summary>
    public UIEventListener hero0;
    public PackageRender heroInfo;
    public Transform elementInfo;
    public UISprite newTag;
    public UILabel newTip;
    public UILabel hostName;
    public UILabel tips;
    public UIEventListener hero1;
    public PackageRender heroInfo1;
    public Transform elementInfo1;
    public UISprite newTag1;
    public UILabel newTip1;
    public UILabel hostName1;
    public UILabel tips1;
    public UIEventListener hero2;
    public PackageRender heroInfo2;
    public Transform elementInfo2;
    public UISprite newTag2;
    public UILabel newTip2;
    public UILabel hostName2;
    public UILabel tips2;
    /// <summary>
    /// Each button has a paired Listener field, filled only when the button itself was found.
    /// </summary>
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
    public UIButton btnAdventure;
    public UIEventListener btnAdventureListener;
    public UIButton btnStore;
    public UIEventListener btnStoreListener;
    /// <summary>
    /// countHero, countHero0, countMusou and countMusou0 are TweenScale components, each with its
    /// value label as a direct child.
    /// </summary>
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
    public Transform packageInfo;
    public UILabel countTitle;
    public UIZoomButton expandPackage;
    public UIEventListener expandPackageListener;
    public UILabel countValue;
    public UIZoomButton sortByLevel;
    public UIEventListener sortByLevelListener;
    public UIZoomButton sell;
    public UIEventListener sellListener;
    /// <summary>
    /// Rows of this list are instances of the cell prefab named in Initialite, and their widgets
    /// are read through PanelHeroList.
    /// </summary>
    public UILoopDraggablePanel heroList;
    public UIGroup tabs;
    /// <summary>
    /// Each tab carries two labels: label and label2 sit under SpriteSelectBkg, and label1 and
    /// label3 sit under SpriteBkg, giving one label per background.
    /// </summary>
    public TabRender tab0;
    public UILabel label;
    public UILabel label1;
    public TabRender tab1;
    public UILabel label2;
    public UILabel label3;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        // Every lookup below uses this transform as its root, so all paths are relative to this
        // object.
        var parent = this.transform;
        // A non-null assetId overrides the default path; with assetId null, the HeroPackageUI
        // prefab is loaded under this transform, which the Finds after this line rely on.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/HeroPackageUI" : assetId, parent, false);
        // Plain widget fields are assigned without a null check; only buttons get one, because
        // their GameObject is used right after the lookup.
        this.herosTop = ObjectUtil.Find<UIPanel>("LeftArea/HerosTop", parent);
        this.arrowTips0 = ObjectUtil.Find<UISprite>("LeftArea/HerosTop/ArrowTips0", parent);
        this.arrowTips1 = ObjectUtil.Find<UISprite>("LeftArea/HerosTop/ArrowTips1", parent);
        this.arrowTips2 = ObjectUtil.Find<UISprite>("LeftArea/HerosTop/ArrowTips2", parent);
        this.musouInfo = ObjectUtil.Find<ItemRender>("LeftArea/Musou/MusouInfo", parent);
        this.frame = ObjectUtil.Find<UISprite>("LeftArea/Musou/MusouInfo/ItemInfo/Frame", parent);
        this.collectionTag = ObjectUtil.Find<UISprite>("LeftArea/Musou/MusouInfo/ItemInfo/CollectionInfo/CollectionTag", parent);
        this.collectionTip = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/CollectionInfo/CollectionTip", parent);
        this.numCount = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/NumCount", parent);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/StrengthenLevel", parent);
        this.star = ObjectUtil.Find<Transform>("LeftArea/Musou/MusouInfo/ItemInfo/Star", parent);
        this.starCount = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/ItemInfo/Star/StarCount", parent);
        this.musouName = ObjectUtil.Find<UILabel>("LeftArea/Musou/MusouInfo/MusouName", parent);
        this.musouStar = ObjectUtil.Find<AwardStar>("LeftArea/Musou/MusouInfo/MusouStar", parent);
        this.heros = ObjectUtil.Find<UIGroup>("LeftArea/Heros", parent);
        // hero0 is found as a UIEventListener, but no onClick is assigned to it here, unlike the
        // buttons.
        this.hero0 = ObjectUtil.Find<UIEventListener>("LeftArea/Heros/Hero0", parent);
        this.heroInfo = ObjectUtil.Find<PackageRender>("LeftArea/Heros/Hero0/HeroInfo", parent);
        this.elementInfo = ObjectUtil.Find<Transform>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo", parent);
        this.newTag = ObjectUtil.Find<UISprite>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo/NewInfo/NewTag", parent);
        this.newTip = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo/NewInfo/NewTip", parent);
        this.hostName = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero0/HeroInfo/ElementInfo/HostInfo/HostName", parent);
        this.tips = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero0/Tips", parent);
        this.hero1 = ObjectUtil.Find<UIEventListener>("LeftArea/Heros/Hero1", parent);
        this.heroInfo1 = ObjectUtil.Find<PackageRender>("LeftArea/Heros/Hero1/HeroInfo", parent);
        this.elementInfo1 = ObjectUtil.Find<Transform>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo", parent);
        this.newTag1 = ObjectUtil.Find<UISprite>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo/NewInfo/NewTag", parent);
        this.newTip1 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo/NewInfo/NewTip", parent);
        this.hostName1 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero1/HeroInfo/ElementInfo/HostInfo/HostName", parent);
        this.tips1 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero1/Tips", parent);
        this.hero2 = ObjectUtil.Find<UIEventListener>("LeftArea/Heros/Hero2", parent);
        this.heroInfo2 = ObjectUtil.Find<PackageRender>("LeftArea/Heros/Hero2/HeroInfo", parent);
        this.elementInfo2 = ObjectUtil.Find<Transform>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo", parent);
        this.newTag2 = ObjectUtil.Find<UISprite>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo/NewInfo/NewTag", parent);
        this.newTip2 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo/NewInfo/NewTip", parent);
        this.hostName2 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero2/HeroInfo/ElementInfo/HostInfo/HostName", parent);
        this.tips2 = ObjectUtil.Find<UILabel>("LeftArea/Heros/Hero2/Tips", parent);
        this.btnTeamEffect = ObjectUtil.Find<UIZoomButton>("LeftArea/Heros/BtnTeamEffect", parent);
        // This check lets a prefab omit the button: the listener field then stays null and no
        // handler is attached.
        if (this.btnTeamEffect != null)
        {
            // UIEventListener.Get returns the listener already on that GameObject or adds one, so
            // button and listener share a GameObject.
            this.btnTeamEffectListener = UIEventListener.Get(this.btnTeamEffect.gameObject);
            // Assigning with = replaces any earlier onClick on this listener. Every button shares
            // ButtonClickHandler, which receives the clicked GameObject and has to tell the
            // buttons apart by it.
            this.btnTeamEffectListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.teamEffectInfo = ObjectUtil.Find<UILabel>("LeftArea/Heros/TeamEffect/TeamEffectInfo", parent);
        this.equipEffectInfo = ObjectUtil.Find<UILabel>("LeftArea/Heros/EquipEffect/EquipEffectInfo", parent);
        this.skillEffectInfo = ObjectUtil.Find<UILabel>("LeftArea/Heros/SkillEffect/SkillEffectInfo", parent);
        this.team = ObjectUtil.Find<UIGroup>("LeftArea/Team", parent);
        this.btnTeam0 = ObjectUtil.Find<UIZoomButton>("LeftArea/Team/BtnTeam0", parent);
        // Same guard-and-wire pattern for all three team buttons.
        if (this.btnTeam0 != null)
        {
            this.btnTeam0Listener = UIEventListener.Get(this.btnTeam0.gameObject);
            this.btnTeam0Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnTeam1 = ObjectUtil.Find<UIZoomButton>("LeftArea/Team/BtnTeam1", parent);
        if (this.btnTeam1 != null)
        {
            this.btnTeam1Listener = UIEventListener.Get(this.btnTeam1.gameObject);
            this.btnTeam1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnTeam2 = ObjectUtil.Find<UIZoomButton>("LeftArea/Team/BtnTeam2", parent);
        if (this.btnTeam2 != null)
        {
            this.btnTeam2Listener = UIEventListener.Get(this.btnTeam2.gameObject);
            this.btnTeam2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // btnAdventure and btnStore are UIButton rather than UIZoomButton, but they are wired the
        // same way.
        this.btnAdventure = ObjectUtil.Find<UIButton>("RightBottomArea/BtnAdventure", parent);
        if (this.btnAdventure != null)
        {
            this.btnAdventureListener = UIEventListener.Get(this.btnAdventure.gameObject);
            this.btnAdventureListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnStore = ObjectUtil.Find<UIButton>("RightBottomArea/BtnStore", parent);
        if (this.btnStore != null)
        {
            this.btnStoreListener = UIEventListener.Get(this.btnStore.gameObject);
            this.btnStoreListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.countHero = ObjectUtil.Find<TweenScale>("RightArea/CountHero", parent);
        this.countHeroValue = ObjectUtil.Find<UILabel>("RightArea/CountHero/CountHeroValue", parent);
        this.countHero0 = ObjectUtil.Find<TweenScale>("RightArea/CountHero0", parent);
        this.countHeroValue0 = ObjectUtil.Find<UILabel>("RightArea/CountHero0/CountHeroValue0", parent);
        this.countMusou = ObjectUtil.Find<TweenScale>("RightArea/CountMusou", parent);
        this.countMusouValue = ObjectUtil.Find<UILabel>("RightArea/CountMusou/CountMusouValue", parent);
        this.countMusou0 = ObjectUtil.Find<TweenScale>("RightArea/CountMusou0", parent);
        this.countMusouValue0 = ObjectUtil.Find<UILabel>("RightArea/CountMusou0/CountMusouValue0", parent);
        this.scrollBarPanel = ObjectUtil.Find<UIPanel>("RightArea/ScrollBarPanel", parent);
        // The node name contains a space, so the path must keep "Scroll Bar" exactly.
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("RightArea/ScrollBarPanel/Scroll Bar", parent);
        this.packageInfo = ObjectUtil.Find<Transform>("RightArea/PackageInfo", parent);
        this.countTitle = ObjectUtil.Find<UILabel>("RightArea/PackageInfo/CountTitle", parent);
        this.expandPackage = ObjectUtil.Find<UIZoomButton>("RightArea/PackageInfo/ExpandPackage", parent);
        if (this.expandPackage != null)
        {
            this.expandPackageListener = UIEventListener.Get(this.expandPackage.gameObject);
            this.expandPackageListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.countValue = ObjectUtil.Find<UILabel>("RightArea/PackageInfo/CountValue", parent);
        this.sortByLevel = ObjectUtil.Find<UIZoomButton>("RightArea/PackageInfo/SortByLevel", parent);
        if (this.sortByLevel != null)
        {
            this.sortByLevelListener = UIEventListener.Get(this.sortByLevel.gameObject);
            this.sortByLevelListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.sell = ObjectUtil.Find<UIZoomButton>("RightArea/PackageInfo/Sell", parent);
        if (this.sell != null)
        {
            this.sellListener = UIEventListener.Get(this.sell.gameObject);
            this.sellListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // heroList is used right away without a null check, so the prefab must contain
        // RightArea/HeroList for the lines below to run.
        this.heroList = ObjectUtil.Find<UILoopDraggablePanel>("RightArea/HeroList", parent);
        // The cell prefab path is set before the events are hooked; the list builds its rows from
        // it.
        this.heroList.PrefabPath = "Cell/HeroPackageUI_HeroList_Cell";
        // += adds to any handlers already on the panel rather than replacing them, unlike the =
        // used for button clicks, so each Initialite call adds one more subscription.
        this.heroList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
        this.heroList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
        this.tabs = ObjectUtil.Find<UIGroup>("RightArea/Tabs", parent);
        this.tab0 = ObjectUtil.Find<TabRender>("RightArea/Tabs/Tab0", parent);
        this.label = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab0/SpriteSelectBkg/Label", parent);
        this.label1 = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab0/SpriteBkg/Label", parent);
        this.tab1 = ObjectUtil.Find<TabRender>("RightArea/Tabs/Tab1", parent);
        this.label2 = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab1/SpriteSelectBkg/Label", parent);
        this.label3 = ObjectUtil.Find<UILabel>("RightArea/Tabs/Tab1/SpriteBkg/Label", parent);

        // The base Initialite runs last, after every field and listener above is set.
        base.Initialite(buttonType, tips);
    }

    /// <summary>
    /// Static, so one cache serves every instance of this class and its subclasses; being
    /// protected, it is reachable from subclasses.
    /// </summary>
    protected static class PanelHeroList
    {
        /// <summary>
        /// Mirrors the ElementInfo subtree that each left-hand hero slot also has, with paths taken
        /// relative to the row root.
        /// </summary>
        public struct Cell
        {
            public Transform ElementInfo;
            public UISprite NewTag;
            public UILabel NewTip;
            public UILabel HostName;
        }

        /// <summary>
        /// Private and written only by Get, which only adds, so each GameObject once passed stays a
        /// key.
        /// </summary>
        private static System.Collections.Generic.Dictionary<GameObject, Cell> CellDict = new System.Collections.Generic.Dictionary<GameObject, Cell>();

        /// <summary>
        /// The first call for a row does four Finds and stores the result; later calls for the same
        /// GameObject return the stored Cell without searching again.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            // A hit here skips all the Finds below.
            if (PanelHeroList.CellDict.ContainsKey(cell))
            {
                // Cell is a struct, so this returns a copy; changing its fields leaves the cached
                // entry unchanged.
                return PanelHeroList.CellDict[cell];
            }

            // Paths are relative to the row root, so a row with ElementInfo/HostInfo/HostName gets
            // that label in HostName.
            var parent = cell.transform;
            var newCell = new Cell();
            newCell.ElementInfo = ObjectUtil.Find<Transform>("ElementInfo", parent);
            newCell.NewTag = ObjectUtil.Find<UISprite>("ElementInfo/NewInfo/NewTag", parent);
            newCell.NewTip = ObjectUtil.Find<UILabel>("ElementInfo/NewInfo/NewTip", parent);
            newCell.HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", parent);
            // Stored only after a miss, so the first lookup for a row decides its cached contents.
            PanelHeroList.CellDict[cell] = newCell;

            return newCell;
        }
    }
}
