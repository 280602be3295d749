/*
 * Binds this panel's widgets to public fields by looking each one up by a fixed relative path
 * under the component's own transform. The buttons get ButtonClickHandler, and the hero list gets
 * OnContentUpdate and OnContentSelected. Every field stays null until Initialite has run, so
 * nothing should read them before that. The nested PanelHeroList turns a list cell's GameObject
 * into a Cell holding that cell's child widgets and keeps the result, so content callbacks can
 * reach a reused cell's parts without searching its hierarchy again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseExpPool : UITemplate
{
    #region 属性
    public UISprite noHeroBG;
    public UIZoomButton helpBtn;
    public UIEventListener helpBtnListener;
    public UILoopDraggablePanel heroList;
    public UILabel fullLevelLeftNum;
    public UILabel upgradeLeftNum;
    public UISlider scheduleSlider;
    public UILabel scheduleText;
    public UnityEngine.Transform photoInfo;
    public UITexture heroBG;
    public UIModelLoader heroPanel;
    public UISprite element;
    public UILabel heroName;
    public UISprite jobTag;
    public UILabel levelLabel;
    public AwardStar stars;
    public UILabel strengthInfo;
    public UIZoomButton upgradeBtn;
    public UIEventListener upgradeBtnListener;
    public UIZoomButton maxValueBtn;
    public UIEventListener maxValueBtnListener;
    public UIScrollBar scrollBar;
    #endregion 属性

    #region 初始化
    /// <summary>
    /// Each path is relative to this object, so renaming or moving a child in the prefab makes that
    /// lookup miss. The buttons are wired only when their lookup returns a component, so a missing
    /// button leaves its listener field null.
    /// </summary>
    protected override void Initialite ()
    {
        UnityEngine.Transform trans = this.transform;
        this.noHeroBG = ObjectUtil.Find<UISprite>("NoHeroBG", trans);
        this.helpBtn = ObjectUtil.Find<UIZoomButton>("helpBtn", trans);
        if (this.helpBtn != null)
        {
            // UIEventListener.Get returns the listener on the button's GameObject, adding one if
            // there is none. Assigning onClick with = replaces any handler already there rather
            // than adding to it.
            this.helpBtnListener = UIEventListener.Get(this.helpBtn.gameObject);
            this.helpBtnListener.onClick = ButtonClickHandler;
        }
        this.heroList = ObjectUtil.Find<UILoopDraggablePanel>("HeroList", trans);
        // The list builds its cells from this prefab path. The handlers are attached with +=, so
        // running Initialite twice on the same object would fire each handler twice per event.
        this.heroList.PrefabPath = "Cell/ExpPool_HeroList_Cell";
        this.heroList.onContentUpdate += OnContentUpdate;
        this.heroList.onContentSelected += OnContentSelected;

        this.fullLevelLeftNum = ObjectUtil.Find<UILabel>("LeftLabel/FullLevelLeftNum", trans);
        this.upgradeLeftNum = ObjectUtil.Find<UILabel>("LeftLabel/UpgradeLeftNum", trans);
        this.scheduleSlider = ObjectUtil.Find<UISlider>("Exp/ScheduleSlider", trans);
        this.scheduleText = ObjectUtil.Find<UILabel>("Exp/ScheduleSlider/ScheduleText", trans);
        this.photoInfo = ObjectUtil.Find<UnityEngine.Transform>("PhotoInfo", trans);
        this.heroBG = ObjectUtil.Find<UITexture>("PhotoInfo/HeroBG", trans);
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("PhotoInfo/HeroPanel", trans);
        this.element = ObjectUtil.Find<UISprite>("PhotoInfo/InfoPanel/Element", trans);
        this.heroName = ObjectUtil.Find<UILabel>("PhotoInfo/InfoPanel/HeroName", trans);
        this.jobTag = ObjectUtil.Find<UISprite>("PhotoInfo/InfoPanel/JobTag", trans);
        this.levelLabel = ObjectUtil.Find<UILabel>("PhotoInfo/InfoPanel/LevelLabel", trans);
        this.stars = ObjectUtil.Find<AwardStar>("PhotoInfo/InfoPanel/Stars", trans);
        this.strengthInfo = ObjectUtil.Find<UILabel>("PhotoInfo/InfoPanel/StrengthInfo", trans);
        this.upgradeBtn = ObjectUtil.Find<UIZoomButton>("BottomBtn/UpgradeBtn", trans);
        if (this.upgradeBtn != null)
        {
            this.upgradeBtnListener = UIEventListener.Get(this.upgradeBtn.gameObject);
            this.upgradeBtnListener.onClick = ButtonClickHandler;
        }
        this.maxValueBtn = ObjectUtil.Find<UIZoomButton>("BottomBtn/MaxValueBtn", trans);
        if (this.maxValueBtn != null)
        {
            this.maxValueBtnListener = UIEventListener.Get(this.maxValueBtn.gameObject);
            this.maxValueBtnListener.onClick = ButtonClickHandler;
        }
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", trans);
    }
    #endregion 初始化

    /// <summary>
    /// Caches child widget lookups per cell GameObject in a static dictionary shared by every
    /// instance of the outer class. Because it is nested here, it is a distinct type with its own
    /// cache, separate from the same-named class in BaseFightPrepareUI.
    /// </summary>
    protected static class PanelHeroList
    {
        #region 属性
        /// <summary>
        /// Entries are added on a first Get and are never removed in this class, so a cell object
        /// stays a key for as long as the dictionary lives.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        #endregion 属性

        #region 函数
        /// <summary>
        /// Returns the stored Cell for a GameObject, or builds and stores one the first time. For
        /// example, the first call for a cell runs four Find lookups, and every later call for that
        /// same object is a single dictionary hit. A null argument throws from ContainsKey.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            if (CellDict.ContainsKey(cell))
            {
                return CellDict[cell];
            }

            UnityEngine.Transform trans = cell.transform;
            Cell formCell = new Cell();
            formCell.ElementInfo = ObjectUtil.Find<UnityEngine.Transform>("ElementInfo", trans);
            formCell.NewTag = ObjectUtil.Find<UISprite>("ElementInfo/NewInfo/NewTag", trans);
            formCell.NewTip = ObjectUtil.Find<UILabel>("ElementInfo/NewInfo/NewTip", trans);
            formCell.HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", trans);
            CellDict[cell] = formCell;
            return formCell;
        }
        #endregion 函数

        #region 类型
        /// <summary>
        /// Cell is a struct, so Get hands back a copy. Assigning a field on the returned value
        /// changes neither the stored entry nor what later calls return.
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
