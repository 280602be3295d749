/*
 * Drives a four-tab collection screen for heroes, musou, skills and equipment. CollectionListUI
 * splits Profile's per-star lists into rows, each star group being a header row followed by rows
 * of up to six items, and shows details for the selected entry. CollectionListItemRender binds
 * each cell, reads its obtained status to choose the mask and badge, and on click clears the new
 * flag, moves the selection stored on the static panel instance, retargets the shared ChosenGlow
 * and asks the panel to redraw. For heroes, selection also lights relation tags and loads a model
 * after a delay, with heroSet blocking clicks until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Renders one collection cell and handles clicks on it; it reaches its panel only through
/// CollectionListUI.instance, which must be set before any data is bound.
/// </summary>
public class CollectionListItemRender : ItemRender
{
    private Vector3 starOriginalPos;
    private Vector3 strOriginalPos;

    public UILabel hostName;
    public Transform hostInfo;

    public CollectionListCellRender cellRender;

    /// <summary>
    /// Set in OnDataChange and reused by ButtonClickHandler; it keeps its previous value when the
    /// data matches none of the four checked kinds.
    /// </summary>
    private int achiveStatus;

    public Vector3 reverseScale = Vector3.one;
    public Vector3 move = Vector3.zero;
    public Vector3 diff = Vector3.zero;
    public Vector3 strengthenDiff = Vector3.zero;
    public float strengthenDown = -13f;

    public bool displayHostInfo = true;

    protected override void Initialite()
    {
        base.Initialite();
        UIEventListener.Get(gameObject).onClick = ButtonClickHandler;
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        if (data == null)
        {
            return;
        }

        IPackageData p = data as IPackageData;

        if (!(data is HeroInfoData))
        {
            // Relation tags belong only to heroes, so they are hidden for every other kind.
            relationTag.enabled = false;
        }

        //图鉴的总的显示状态
        if (data is EquipInfoData)
        {
            achiveStatus = AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewEquip, p.GetID());
        }
        else if (data is HeroInfoData)
        {
            achiveStatus = AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, p.GetID());
        }
        else if (data is SkillInfoData && (data as SkillInfoData).type == 4)
        {
            // Skill data of type 4 is treated as a skill entry.
            achiveStatus = AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewSkill, p.GetID());
        }
        else if (data is SkillInfoData && (data as SkillInfoData).type == 3)
        {
            // Skill data of type 3 is a musou entry, and its status is read from Profile instead
            // of from the achievement system.
            achiveStatus = Profile.Instance.GetMusouStatus((data as SkillInfoData).id);
        }

        // Items that have not been obtained are masked.
        SetMask(achiveStatus == (int)AchieveStatus.NOT_GET);

        // The new tip and its scale tween are active only for items that are obtained but not yet
        // viewed.
        collectionTip.enabled = collectionScaler.enabled = achiveStatus == (int)AchieveStatus.GOT_NEW;

        if (achiveStatus == (int)AchieveStatus.NOT_GET)
        {
            collectionTag.enabled = false;
        }
        else if (achiveStatus == (int)AchieveStatus.GOT_NEW)
        {
            collectionTag.enabled = true;
            collectionTag.spriteName = "GOD_zjm_tubiao_jiaobiao_di";
        }
        else if (achiveStatus == (int)AchieveStatus.GOT_OLD)
        {
            collectionTag.enabled = false;
            collectionTag.spriteName = string.Empty;
        }
        else if (achiveStatus == (int)AchieveStatus.GOT_TOP)
        {
            // For a maxed item, equipment and type 4 skills pick one of two badges depending on
            // whether their maximum strengthen level equals Const.TOP_STRLEVEL2, and heroes use a
            // single max badge.
            collectionTag.enabled = true;
            if (data is EquipInfoData)
            {
                if ((data as EquipInfoData).maxStrenthLevel == Const.TOP_STRLEVEL2)
                {
                    collectionTag.spriteName = "GOD_tj_tubiao_10";
                }
                else
                {
                    collectionTag.spriteName = "GOD_tj_tubiao_5";
                }
            }
            else if (data is SkillInfoData && (data as SkillInfoData).type == 4)
            {
                if ((data as SkillInfoData).GetStrLevelCount() == Const.TOP_STRLEVEL2)
                {
                    collectionTag.spriteName = "GOD_tj_tubiao_10";
                }
                else
                {
                    collectionTag.spriteName = "GOD_tj_tubiao_5";
                }
            }
            else if (data is HeroInfoData)
            {
                collectionTag.spriteName = "GOD_tj_tubiao_max";
            }
        }

        if (data == CollectionListUI.instance.curData)
        {
            // When this cell is bound to the selected data, the glow's backup target moves to it
            // and its related cells get relation tags.
            CollectionListUI.instance.glow.backUpGo = gameObject;
            CollectionListUI.instance.glow.backUpData = data;
            SetRelationTag(true);
        }

        if (CollectionListUI.instance.glow.backUpGo == gameObject)
        {
            // This cell held the selection but now shows different data, so the glow's backup
            // target is dropped and the relation tags are cleared.
            if (data != CollectionListUI.instance.glow.backUpData)
            {
                CollectionListUI.instance.glow.backUpGo = null;
                SetRelationTag(false);
            }
        }
    }

    protected override void OnPress(bool isPressed)
    {
        // The selected item always receives a released press, so it never takes on the pressed
        // look; every other item passes the real press state through.
        if (CollectionListUI.instance.curData != data)
        {
            base.OnPress(isPressed);
        }
        else
        {
            base.OnPress(false);
        }
    }

    /// <summary>
    /// 显示或取消缘分OK表示
    /// </summary>
    public void SetRelationTag(bool show)
    {
        if (data == null)
        {
            return;
        }

        IPackageData p = data as IPackageData;

        //只有当处理的是英雄的项目的时候才进行处理
        if (data is HeroInfoData)
        {
            // Related cells come from the row's cell renderer; they are lit only when this hero's
            // star is at least Const.TOP_STAR - 1, but clearing ignores the star.
            List<CollectionListItemRender> items = cellRender.GetRelatedItems(this);
            if (show)
            {
                if (p.GetStar() >= Const.TOP_STAR - 1)
                {
                    foreach (CollectionListItemRender item in items)
                    {
                        item.SetRelation(show);
                    }
                }
            }
            else
            {
                foreach (CollectionListItemRender item in items)
                {
                    item.SetRelation(false);
                }
            }
        }
    }

    /// <summary>
    /// 点击处理
    /// </summary>
    /// <param name="gameObj"></param>
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        // Clicks are ignored while there is no panel, and while a hero model is pending, because
        // heroSet stays false from RefreshItemInfo until SetModel finishes.
        if (CollectionListUI.instance == null || !CollectionListUI.instance.heroSet)
        {
            return;
        }

        IPackageData p = data as IPackageData;
        // The first click on a newly obtained item clears its new flag in the store that matches
        // its kind and updates the tab counters; achiveStatus itself is read again only in
        // OnDataChange.
        if (achiveStatus == (int)AchieveStatus.GOT_NEW)
        {
            collectionTip.enabled = collectionTag.enabled = false;

            if (data is EquipInfoData)
            {
                AchievementManager.Instance.ClearCollectionNewTagInAchieveInfo(AchieveCondition.NewEquip, p.GetID());
            }
            else if (data is HeroInfoData)
            {
                AchievementManager.Instance.ClearCollectionNewTagInAchieveInfo(AchieveCondition.NewHero, p.GetID());
            }
            else if (data is SkillInfoData && (data as SkillInfoData).type == 4)
            {
                AchievementManager.Instance.ClearCollectionNewTagInAchieveInfo(AchieveCondition.NewSkill, p.GetID());
            }
            else if (data is SkillInfoData && (data as SkillInfoData).type == 3)
            {
                Profile.Instance.GetMusouById((data as SkillInfoData).id).ClearNewTagInCollection();
            }

            CollectionListUI.instance.RefreshCountTag();
        }


        // Runs before the early return below, so clicking the hero that is already selected lights
        // its relation tags again.
        SetRelationTag(true);

        if (CollectionListUI.instance.curData == data)
        {
            return;
        }

        //重置前一条数据的缘分信息
        if (CollectionListUI.instance.curData != null && CollectionListUI.instance.curData is HeroInfoData && CollectionListUI.instance.glow.backUpGo != null)
        {
            // The previous hero's cell is found through the glow's backup GameObject; its related
            // cells are cleared unless the clicked item is one of them, in which case they stay
            // lit.
            IPackageData beforData = CollectionListUI.instance.curData as IPackageData;
            CollectionListItemRender beforeItem = CollectionListUI.instance.glow.backUpGo.gameObject.GetComponent<CollectionListItemRender>();
            if (beforData.GetStar() >= Const.TOP_STAR - 1)
            {
                List<CollectionListItemRender> items = beforeItem.cellRender.GetRelatedItems(beforeItem);
                if (!items.Contains(this))
                {
                    foreach (CollectionListItemRender item in items)
                    {
                        item.SetRelation(false);
                    }
                }
            }
        }

        // The selection lives on the panel: curData drives RefreshItemInfo, and the glow backup
        // pair lets OnDataChange follow the selected cell.
        CollectionListUI.instance.curData = data;

        CollectionListUI.instance.glow.backUpGo = gameObject;
        CollectionListUI.instance.glow.backUpData = data;

        CollectionListUI.instance.RefreshItemInfo();
    }

}

/// <summary>
/// Collection panel; it keeps the selection and the row data that its item renderers read through
/// the static instance.
/// </summary>
[AddComponentMenu("GUI/UI/Panel/CollectionListUI")]
public class CollectionListUI : BaseCollectionListUI, IPushPanel
{
    /// <summary>
    /// Number of star groups ArrangeData walks, so every data array must hold at least this many
    /// lists.
    /// </summary>
    public const int topStar = 6;
    /// <summary>
    /// Maximum number of items in one list row.
    /// </summary>
    public const int itemPerLine = 6;
    /// <summary>
    /// Set in Initialite and cleared in Terminate.
    /// </summary>
    public static CollectionListUI instance;

    /// <summary>
    /// The selected entry, or null when the current tab has no entries.
    /// </summary>
    public object curData;

    /// <summary>
    /// Rows given to the list, each a List&lt;IPackageData&gt;: a star header row holding one
    /// HeroInfoData, then rows of up to itemPerLine items.
    /// </summary>
    public List<object> listData = new List<object>();

    /// <summary>
    /// Per-star arrays taken from Profile by reference, indexed by star group from 0 to topStar -
    /// 1.
    /// </summary>
    private List<IPackageData>[] equipDataLists;
    private List<IPackageData>[] skillDataLists;
    private List<IPackageData>[] musouDataLists;
    private List<IPackageData>[] heroDataLists;

    /// <summary>
    /// Total entries per tab index, shown by SetCollectionCount.
    /// </summary>
    private int[] totalCount;

    /// <summary>
    /// Tab index: 0 heroes, 1 musou, 2 skills, 3 equipment, matching tipsKey, tipsKey2 and
    /// collectionCount; writing the field directly skips the rebuild done by the property.
    /// </summary>
    public int _curCollectionSelected;

    public ChosenGlow glow;

    /// <summary>
    /// False while SetModel is pending; item clicks are ignored until it becomes true again.
    /// </summary>
    public bool heroSet = true;

    /// <summary>
    /// Added to the star group index to mark a header row; for example, group 2 gets star 1002.
    /// </summary>
    public const int starCountBase = 1000;

    private CollectionType curCollection;

    //英雄\武赌\战技\装备的显示
    private string[] tipsKey = new string[] { "teamLevel_heroTips", "teamLevel_musouTips", "teamLevel_skillTips", "teamLevel_equipTips" };
    private string[] tipsKey2 = new string[] { "teamLevel_heroTips2", "teamLevel_musouTips2", "teamLevel_skillTips2", "teamLevel_equipTips2" };
    /// <summary>
    /// Obtained counts per tab index, filled once by InitCollectionCount.
    /// </summary>
    private int[] collectionCount = new int[4];

    /// <summary>
    /// New-entry IDs captured when the panel opens; ClearNewTag clears them on leaving.
    /// </summary>
    private string newCollectionIDs = string.Empty;


    public int curCollectionSelected
    {
        set
        {
            // Only a real change rebuilds: it updates the count text, maps the index to a
            // collection type, rebuilds the rows (which also resets curData to the first entry),
            // then refreshes the list and the detail pane.
            if (_curCollectionSelected != value)
            {
                _curCollectionSelected = value;
                SetCollectionCount(_curCollectionSelected);

                if (_curCollectionSelected == 3)
                {
                    curCollection = CollectionType.Collection_Equip;
                }
                else if (curCollectionSelected == 2)
                {
                    curCollection = CollectionType.Collection_Skill;
                }
                else if (curCollectionSelected == 1)
                {
                    curCollection = CollectionType.Collection_Musou;
                }
                else if (curCollectionSelected == 0)
                {
                    curCollection = CollectionType.Collection_Hero;
                }

                ArrangeData(GetDataList());
                refresh();
            }
        }
        get
        {
            return _curCollectionSelected;
        }
    }

    protected override void Initialite()
    {
        base.Initialite();

        // Set before refresh binds any cells, because item renderers reach the panel only through
        // it.
        instance = this;

        titleStr = "systemTitle_8";

        heroPanel.moveDistance = 3.0f;

        this.equipDataLists = Profile.Instance.equipDataLists;
        this.skillDataLists = Profile.Instance.skillDataLists;
        this.musouDataLists = Profile.Instance.musouDataLists;
        this.heroDataLists = Profile.Instance.heroDataLists;

        this.totalCount = Profile.Instance.totalCount;

        // The handler is assigned after this call, so selecting the hero tab here cannot reach
        // CollectionTabChanged.
        collectionTypes.SetSelected(0);
        collectionTypes.onContentSelected = CollectionTabChanged;

        glow = ObjectUtil.Find("RightArea/List/Glow", transform).GetComponent<ChosenGlow>();

        newCollectionIDs = AchievementManager.Instance.GetAllCollectionNew();

        //设置总信息与奖励信息
        InitCollectionCount();
        // Counts must be loaded before the tab 0 text is built from them.
        SetCollectionCount(0);
        
        // GetDataList returns the hero lists for Collection_Hero and for any value it does not
        // match, so the first build uses whatever curCollection holds at this point.
        ArrangeData(GetDataList());

        refresh();
    }

    /// <summary>
    /// 根据图鉴类型返回相应的数据
    /// 
    /// </summary>
    private List<IPackageData>[] GetDataList()
    {
        switch (curCollection)
        {
            case CollectionType.Collection_Hero:
                return this.heroDataLists;
            case CollectionType.Collection_Equip:
                return this.equipDataLists;
            case CollectionType.Collection_Musou:
                return this.musouDataLists;
            case CollectionType.Collection_Skill:
                return this.skillDataLists;
            default: 
                return this.heroDataLists;
        }
    }

    /// <summary>
    /// 调整数据
    /// </summary>
    /// <param name="dataLists"></param>
    public void ArrangeData(List<IPackageData>[] dataLists)
    {
        // Rebuilds the rows from scratch and clears the selection, which is then set to the first
        // entry found.
        listData.Clear();
        curData = null;

        // Walks star groups from 0 upward and skips empty ones; for example, group sizes 0, 14, 0,
        // 0, 0, 0 give one header row plus rows of 6, 6 and 2.
        for (int i = 0; i < topStar; ++i)
        {
            int curSourceIndex = 0;
            int curCount = 0;

            if (dataLists[i].Count > 0)
            {
                //添加每列的星级外显
                HeroInfoData p = new HeroInfoData();

                p.star = starCountBase + i;

                List<IPackageData> tmpData = new List<IPackageData>();
                tmpData.Add(p);

                listData.Add(tmpData);

                // The default selection is the first entry of the lowest star that has one; a tab
                // with no entries has none.
                if (curData == null)
                {
                    // The default selection is the first entry of the lowest star group that has
                    // any.
                    curData = dataLists[i][0];
                }

                while (curSourceIndex < dataLists[i].Count)
                {
                    // A full row is taken while more than itemPerLine items remain, otherwise the
                    // rest: with 14 items, curSourceIndex goes 0, 6, 12, 14.
                    if (dataLists[i].Count - curSourceIndex > itemPerLine)
                    {
                        curCount = itemPerLine;
                    }
                    else
                    {
                        curCount = dataLists[i].Count - curSourceIndex;                                               
                    }
                   
                    // GetRange returns a new list, so the rows do not share list objects with
                    // Profile's lists.
                    tmpData = dataLists[i].GetRange(curSourceIndex, curCount);
                    listData.Add(tmpData);
                    curSourceIndex += curCount;
                }
            }
        }
    }

    public void refresh()
    {
        // Pushes the rows to the list, then updates the tab counters and the detail pane for
        // curData.
        this.list.setData(listData, false);
        RefreshCountTag();
        RefreshItemInfo();
    }

    /// <summary>
    /// 更新数量标记
    /// </summary>
    public void RefreshCountTag()
    {
        // These four arrays run parallel, one entry per tab index.
        UILabel[] counts = new UILabel[] { countTabValue1, countTabValue2, countTabValue3, countTabValue4};
        UILabel[] counts2 = new UILabel[] { countTabValue10, countTabValue20, countTabValue30, countTabValue40 };
        TweenScale[] counts3 = new TweenScale[] { countTab1, countTab2, countTab3, countTab4 };
        TweenScale[] counts4 = new TweenScale[] { countTab10, countTab20, countTab30, countTab40 };

        // Maps each tab index to a 1-based kind used to index Profile.newItemInCollections: tab 0
        // reads slot 0, tab 1 slot 3, tab 2 slot 2 and tab 3 slot 1.
        int[] types = new int[] { 1, 4, 3, 2 };

        int count = 0;
        //0 英雄，1 武侠，2 战技，3 装备

        for (int i = 0; i < types.Length; ++i)
        {            
            // Counts above Const.MAX_TAG_VALUE show the cap; a count of zero hides both badge
            // objects for that tab.
            count = Mathf.Min(Profile.Instance.newItemInCollections[types[i] - 1], Const.MAX_TAG_VALUE);
            string temp = count.ToString();
            counts[i].text = counts2[i].text = temp;
            counts4[i].gameObject.SetActive(count > 0);
            counts3[i].gameObject.SetActive(count > 0);
        }
    }

    /// <summary>
    /// 数量和英雄、武侠、战技、装备的索引对应，随着界面上显示的tab对应的顺序改变而改变
    /// </summary>
    private void InitCollectionCount()
    {
        collectionCount[0] = AchievementManager.Instance.GetAchieveInfoGot(AchieveCondition.NewHero);
        // The musou count is the size of the player's musou list rather than an achievement count.
        collectionCount[1] = Profile.Instance.userMusou.Count;
        collectionCount[2] = AchievementManager.Instance.GetAchieveInfoGot(AchieveCondition.NewSkill);
        collectionCount[3] = AchievementManager.Instance.GetAchieveInfoGot(AchieveCondition.NewEquip);
    }

    /// <summary>
    /// 设置收集信息
    /// </summary>
    /// <param name="index"></param>
    private void SetCollectionCount(int index)
    {
        // Builds the localized prefix followed by obtained/total, for example 12/40; index must be
        // from 0 to 3.
        tips.text = Localization.Get(tipsKey[index]) + collectionCount[index] + "/" + totalCount[index];
        tips2.text = Localization.Get(tipsKey2[index]);
    }

    private void CollectionTabChanged(UIGroup groupPanel, GameObject go, bool isSelected)
    {
        if (curCollectionSelected != collectionTypes.selectIndex)
        {
            // Assigning the property runs the full rebuild, and the check above skips it when the
            // tab has not changed.
            curCollectionSelected = collectionTypes.selectIndex;
        }
    }

    /// <summary>
    /// 获取英雄、武侠、战技、装备的具体信息并显示
    /// </summary>
    public void RefreshItemInfo()
    {
        // Shows only the pane for the current tab; the shared item view is shown for every tab
        // except heroes.
        equipInfo.gameObject.SetActive(curCollection == CollectionType.Collection_Equip);
        skillInfo.gameObject.SetActive(curCollection == CollectionType.Collection_Skill);
        musouInfo.gameObject.SetActive(curCollection == CollectionType.Collection_Musou);
        item.gameObject.SetActive(curCollection != CollectionType.Collection_Hero);
        hero.gameObject.SetActive(curCollection == CollectionType.Collection_Hero);

        if (curCollection == CollectionType.Collection_Equip)
        {
            if (curData != null)
            {
                EquipInfoData data = curData as EquipInfoData;
                itemInfo.data = curData;

                // Slot is 1-based, so slot 1 reads EQUIP_SLOTS[0].
                slotValue.text = Localization.Get(Const.EQUIP_SLOTS[data.slot - 1]);

                SetEquipProperty(propertyTitle1, propertyTitle2, propertyTitle3, propertyValue1, propertyValue2, propertyValue3, data);
            }
            else
            {
                itemInfo.data = null;
                slotValue.text = string.Empty;

                SetEquipProperty(propertyTitle1, propertyTitle2, propertyTitle3, propertyValue1, propertyValue2, propertyValue3, null);
            }

            return;
        }

        if (curCollection == CollectionType.Collection_Skill)
        {
            if (curData != null)
            {
                SkillInfoData data  = curData as SkillInfoData;

                itemInfo.data = curData;
                // SKILL_TYPES is indexed by job directly, while HERO_JOB uses job - 1, with job 0
                // mapped to entry 3.
                skillJobValue.text = Localization.Get(Const.SKILL_TYPES[data.job]);

                skillJobTag.enabled = true;
                skillJobTag.spriteName = Const.HERO_JOB[data.job == 0 ? 3 : data.job - 1];

                skillDescription.text = data.desc;
            }
            else
            {
                itemInfo.data = null;
                // With no entry in this tab, the glow's backup target is dropped and the detail
                // texts are cleared.
                glow.backUpGo = null;
                skillDescription.text = string.Empty;
                skillJobValue.text = string.Empty;

                skillJobTag.enabled = false;
            }

            return;
        }

        if (curCollection == CollectionType.Collection_Musou)
        {
            if (curData != null)
            {
                SkillInfoData data = curData as SkillInfoData;

                itemInfo.data = curData;
                itemInfo.SetSkillElement(data.GetAttackElement());

                musouPropertyValue1.text = data.GetSkillDescribe();

                // Up to two further sections are listed with level 2 and level 3 prefixes, and a
                // missing section clears its label.
                if (data.GetNextSection() != null)
                {
                    musouPropertyValue2.text = Localization.Get("musou_level2") + data.GetNextSection().GetSkillDescribe();
                    if (data.GetNextSection().GetNextSection() != null)
                    {
                        musouPropertyValue3.text = Localization.Get("musou_level3") + data.GetNextSection().GetNextSection().GetSkillDescribe();
                    }
                    else
                    {
                        musouPropertyValue3.text = string.Empty;
                    }
                }
                else
                {
                    musouPropertyValue2.text = string.Empty;
                    musouPropertyValue3.text = string.Empty;
                }

                MusouConditionInfoData mData = StaticData.Instance.GetMusouCondition(data.id);
            }
            else
            {
                itemInfo.data = null;
                glow.backUpGo = null;
                musouPropertyValue1.text = string.Empty;
                musouPropertyValue2.text = string.Empty;
                musouPropertyValue3.text = string.Empty;
            }
            
            return;
        }

        if (curCollection == CollectionType.Collection_Hero)
        {
            if (curData != null)
            {

                HeroInfoData data = curData as HeroInfoData;
                // A fresh model hero with only heroId set; the groups, relationships and model
                // below are all derived from that ID.
                UserHeroData modelHero = new UserHeroData();

                heroDetailInfo.gameObject.SetActive(true);
                heroLevel.enabled = true;

                modelHero.heroId = data.id;

                heroName.text = data.name;

                heroStars.SetLevelStarCount(data.star);

                // Job and element are 1-based indices into the Const sprite-name arrays.
                heroJobTag.spriteName = Const.HERO_JOB[data.job - 1];
                heroElementTag.spriteName = Const.HERO_ELEMTNTS[data.element - 1];

                heroJobTag.enabled = true;
                heroElementTag.enabled = true;

                valueLife.text = data.hp.ToString();
                valueAttack.text = data.ap.ToString();
                valueSkilledAttack.text = data.sp.ToString();
                valueDefense.text = data.ac.ToString();
                valueSkilledDefense.text = data.sc.ToString();

                SkillInfoData skill = StaticData.Instance.GetSkillByID(data.aSkillId);

                lethalSkillIcon.mainTexture = Util.GetIconTexture(skill.icon);
                lethalSkillName.text = skill.name;
                lethalSkill.type = CommonTipsType.LethalSkillTips;
                lethalSkill.data = skill;

                UILabel[] labels = new UILabel[6] { relation0, relation1, relation2, relation3, relation4, relation5 };

                List<HeroGroupInfoData> groups = modelHero.GetAllHeroGroups();

                List<HeroRelationshipInfoData> hasReslation = modelHero.GetHeroRelationships(false);

                // Group names fill the six labels first, then relationship names, then blanks; for
                // example, 2 groups and 3 relationships put groups in labels 0–1 and relationships
                // in 2–4, and clear label 5. Entries beyond six are not shown.
                for (int i = 0; i < labels.Length; ++i)
                {
                    if (i < groups.Count)
                    {
                        HeroGroupInfoData group = groups[i];
                        labels[i].text = group.name;
                    }
                    else if (i < groups.Count + hasReslation.Count)
                    {
                        HeroRelationshipInfoData relation = hasReslation[i - groups.Count];
                        labels[i].text = relation.name.ToString();
                    }
                    else
                    {
                        labels[i].text = string.Empty;
                    }
                }

                heroRelationTips.text = "    " + Localization.Get("heroinfo_relationTip");

                // The empty note depends only on the group count, not on relationships.
                emptyInfo.gameObject.SetActive(groups.Count == 0);

                // Clicks stay blocked until SetModel finishes; the coroutine runs on Main.instance
                // rather than on this panel.
                heroSet = false;
                Main.instance.StartCoroutine(SetModel(modelHero));
            }
            else
            {
                glow.backUpGo = null;

                heroName.text = string.Empty;
                heroLevel.enabled = false;
                heroStars.SetLevelStarCount(0);

                heroJobTag.enabled = false;
                heroElementTag.enabled = false;
                heroPanel.data = null; ;
                heroDetailInfo.gameObject.SetActive(false);
            }

            return;
        }
    }

    /// <summary>
    /// After a 0.1 second wait, assigns the model only when no model is shown or the shown hero's
    /// ID differs, then allows clicks again.
    /// </summary>
    private IEnumerator SetModel(UserHeroData modelHero)
    {
        yield return new WaitForSeconds(0.1f);

        UserHeroData curHero = null;

        if (heroPanel.data != null)
        {
            curHero = heroPanel.data as UserHeroData;
            if (curHero.heroId != modelHero.heroId)
            {
                heroPanel.data = modelHero;
            }
        }
        else
        {
            heroPanel.data = modelHero;
        }

        heroSet = true;
    }

    /// <summary>
    /// 设置装备信息
    /// </summary>
    /// <param name="equip"></param>
    private void SetEquipProperty(UILabel title1, UILabel title2, UILabel title3, UILabel value1, UILabel value2, UILabel value3, EquipInfoData equip)
    {
        // All six labels are shown only for non-null equipment.
        bool enable = equip != null;
        value3.enabled = value2.enabled = value1.enabled = title3.enabled = title2.enabled = title1.enabled = enable;

        if (equip == null)
        {
            return;
        }

        int[] indexs = equip.GetValidProperty();

        // The texts are written only when GetValidProperty's length equals GetValidPropertyNumber;
        // otherwise the labels stay enabled with their previous text.
        if (indexs.Length != equip.GetValidPropertyNumber())
        {
            return;
        }

        //第一条属性信息
        title1.text = Localization.Get(equip.GetPropertyNameByIndex(indexs[0])) + ":";
        value1.text = "+" + equip.GetPropertyByIndex(indexs[0]).ToString();

        //第二天属性信息
        title2.text = Localization.Get(equip.GetPropertyNameByIndex(indexs[1])) + ":";
        value2.text = "+" + equip.GetPropertyByIndex(indexs[1]).ToString();

        // The third entry is also read, so three valid properties are required.
        title3.text = Localization.Get(equip.GetPropertyNameByIndex(indexs[2])) + ":";
        value3.text = "+" + equip.GetPropertyByIndex(indexs[2]).ToString();
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        // Only the detail button is handled; it opens HeroDetailInfoUI and moves it to the
        // UIForward layer.
        if (gameObj == btnDetail.gameObject)
        {
            HeroDetailInfoUI ui = UIManager.Open<HeroDetailInfoUI>();
            ui.gameObject.layer = LayerMask.NameToLayer("UIForward");
        }
    }

    public virtual void TaskBeforeReturnHome()
    {
        // Clears Profile's collection info, then clears the new flags captured at open in a
        // coroutine started on CoroutineUtil rather than on this panel.
        Profile.Instance.ClearCollectionInfo();
        CoroutineUtil.Instance.StartCoroutine(ClearNewTag());
    }

    IEnumerator ClearNewTag()
    {
        yield return CoroutineUtil.Instance.StartCoroutine(AchievementManager.Instance.ClearAllCollectionNew(newCollectionIDs));
        // Musou new info is cleaned only after the achievement clear has finished.
        Profile.Instance.CleanMusouNewInfo();

        yield return null;
    }

    protected override void Terminate()
    {
        base.Terminate();
        // Clears the static reference so item renderers stop reaching this panel once it closes.
        instance = null;
    }
}
