/*
 * Lists heroes of one star tier so the player can pick a transform target, then shows that hero's
 * details and checks whether the transform may proceed. Initialite hooks the star tabs, and
 * OnEnable calls refresh after a short delay. For tiers below 5, refresh fills heroList with
 * single heroes; for tier 5 and above it fills heroList2 with hero groups. showSelected then
 * updates the detail panel and list highlight, clears the hero's new tag, refreshes the badges and
 * stores achieveInfoStatus. selectedHero starts as an empty HeroInfoData and this class never
 * reassigns it. The transform button reads selectedHero and achieveInfoStatus.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TransformHeroTargetListUI : BaseTransformHeroUI, IPushPanel
{
    /// <summary>
    /// Assigned in Initialite and cleared in Terminate, so it is non-null only while this panel
    /// exists.
    /// </summary>
    public static TransformHeroTargetListUI instance;

    public List<HeroInfoData> heros = new List<HeroInfoData>();
    
    public List<HeroGroupInfoData> heroGroups = new List<HeroGroupInfoData>();
    
    /// <summary>
    /// One-based tier taken from the star tab index plus one; values of 5 or more switch the panel
    /// to the hero group list.
    /// </summary>
    public int starLevel = 1;

    public int heroSelectedIndex;

    public HeroInfoData selectedHero = new HeroInfoData();
    /// <summary>
    /// Written by showSelected and read by ButtonClickHandler; only the value 3, or any value the
    /// checks do not list, lets the transform go ahead.
    /// </summary>
    public int achieveInfoStatus;

    protected override void Initialite()
    {
        instance = this;
        base.Initialite();

        titleStr = Localization.Get("systemTitle_22");
        // onDataChangeWhenSame is turned on only for the null assignment, so the panel handles the
        // clear even if it already holds null, and is then turned back off.
        heroPanel.enabledChangeAnim = true;
        heroPanel.onDataChangeWhenSame = true;
        heroPanel.data = null;
        heroPanel.onDataChangeWhenSame = false;
        starLevelGroup.onContentClick += StarLevelGroupClickHandler;
        // Tab 0 corresponds to starLevel 1, the field's starting value.
        starLevelGroup.SetSelected(0);
    }


    public void refresh()
    {
        // Tiers 1 to 4 are shown as single heroes and higher tiers as hero groups; each branch
        // shows one list and its scroll bar and hides the other pair.
        if (starLevel < 5)
        {
            heroList.clearDatas(false);
            heros = StaticData.Instance.GetHeroByStar(starLevel);
            heroList.gameObject.SetActive(true);
            heroList2.gameObject.SetActive(false);
            scrollBar.gameObject.SetActive(true);
            scrollBar2.gameObject.SetActive(false);
            heroList.setData(heros, true);
            // Called after setData so the highlight is applied to the freshly loaded list.
            showSelected();
        }
        else
        {
            heroList2.clearDatas(false);
            heroGroups = StaticData.Instance.GetHeroGroupByStar(starLevel);
            heroList.gameObject.SetActive(false);
            heroList2.gameObject.SetActive(true);
            scrollBar.gameObject.SetActive(false);
            scrollBar2.gameObject.SetActive(true);
            heroList2.setData(heroGroups, true);
            showSelected();
        }
    }

    public void SetNewItemInfo()
    {
        // Tags 1 to 6 each have a badge; a badge is visible only when its count is above 0, but
        // its label text is set either way.
        transformCount1.gameObject.SetActive(Profile.Instance.GetHeroNewMaxTagNumber(1) > 0);
        transformCountLabel1.text = Profile.Instance.GetHeroNewMaxTagNumber(1).ToString();
        transformCount2.gameObject.SetActive(Profile.Instance.GetHeroNewMaxTagNumber(2) > 0);
        transformCountLabel2.text = Profile.Instance.GetHeroNewMaxTagNumber(2).ToString();
        transformCount3.gameObject.SetActive(Profile.Instance.GetHeroNewMaxTagNumber(3) > 0);
        transformCountLabel3.text = Profile.Instance.GetHeroNewMaxTagNumber(3).ToString();
        transformCount4.gameObject.SetActive(Profile.Instance.GetHeroNewMaxTagNumber(4) > 0);
        transformCountLabel4.text = Profile.Instance.GetHeroNewMaxTagNumber(4).ToString();
        transformCount5.gameObject.SetActive(Profile.Instance.GetHeroNewMaxTagNumber(5) > 0);
        transformCountLabel5.text = Profile.Instance.GetHeroNewMaxTagNumber(5).ToString();
        transformCount6.gameObject.SetActive(Profile.Instance.GetHeroNewMaxTagNumber(6) > 0);
        transformCountLabel6.text = Profile.Instance.GetHeroNewMaxTagNumber(6).ToString();
    }

    IEnumerator ShowList(float delay)
    {
        yield return new WaitForSeconds(delay);
        refresh();
    }

    protected override void OnEnable()
    {
        // The refresh runs 0.1 seconds after enabling, so it happens after base.OnEnable has
        // finished.
        StartCoroutine(ShowList(0.1f));

        base.OnEnable();
    }

    public void showSelected()
    {
        // An id of 0 means no hero is chosen; the detail visuals and list highlight are then left
        // unchanged.
        if (selectedHero.id != 0)
        {
            // The background texture name ends with the hero's star count.
            backGround2.mainTexture = Util.GetIconTexture("GOD_yxxx_pai_di_" + selectedHero.GetStar(), false);
            heroPanel.data = selectedHero;
            name.text = selectedHero.GetName();
            star.count = selectedHero.GetStar();

            // element is treated as one-based: element 1 selects the first entry of HERO_ELEMTNTS.
            elementTag.spriteName = Const.HERO_ELEMTNTS[selectedHero.element - 1];
            // A job of 0 or less clears the job icon; otherwise job 1 maps to the first entry.
            tag.spriteName = selectedHero.job > 0 ? Const.HERO_JOB[selectedHero.job - 1] : null;


            if (starLevel < 5)
            {
                heroList.setSelected(new System.Object[] { selectedHero });
            }
            else
            {
                // The group list is highlighted by position, not by object, so the group
                // containing the hero has to be found first.
                int index = getGroupIndexBySelectedHero();
                print("index" + index);
                heroList2.setSelected(new int[] { index });
            }
        }
        print(selectedHero.name);
        // The forward control is shown only when a hero is chosen.
        forward.gameObject.SetActive(selectedHero.id != 0);

        selectedHero.GetUserHero().ClearNewMaxTag();

        // Runs after ClearNewMaxTag so the badge counts already reflect the cleared tag.
        SetNewItemInfo();

        //0无，1条件可用，2条件不可用，3已满足条件
        achieveInfoStatus = AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, selectedHero.id);

        // Heroes 106 and 112 are always treated as having met the condition, whatever the
        // achievement lookup returned.
        if (selectedHero.id == 106 || selectedHero.id == 112)
        {
            achieveInfoStatus = 3;
        }
    }

    /// <summary>
    /// Linear search for the first group whose three hero slots contain the selected hero; if none
    /// matches it returns 0, so the first group is highlighted.
    /// </summary>
    public int getGroupIndexBySelectedHero()
    {
        for (int i = 0; i < heroGroups.Count; i++)
        {
            if (heroGroups[i].heroId1 == selectedHero.id || heroGroups[i].heroId2 == selectedHero.id || heroGroups[i].heroId3 == selectedHero.id)
            {
                print(selectedHero.name + " " + heroGroups[i].GetHero1().name + " " + heroGroups[i].GetHero2().name + " " + heroGroups[i].GetHero3().name + " " + i);
                return i;
            }
        }

        return 0;
    }

    public void StarLevelGroupClickHandler(UIGroup content, GameObject gameObj)
    {
        base.ButtonClickHandler(gameObj);
        print(starLevelGroup.selectIndex);
        // For example, tab index 4 gives starLevel 5, which makes refresh use the group list.
        starLevel = starLevelGroup.selectIndex + 1;
        refresh();
    }


    /// <summary>
    /// Checks run in this order: no hero, status 0, status 1 or 2, hero already owned; the first
    /// match shows its message and stops, and only if none matches does the select panel open.
    /// </summary>
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnTransform.gameObject)
        {
            if (selectedHero.id == 0)
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("transformLabel1"));
                return;
            }

            if (achieveInfoStatus == 0)
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("transformTip11"));
                return;
            }

            if (achieveInfoStatus == 1 || achieveInfoStatus == 2)
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("transformTip12"));
                return;
            }

            if (Profile.Instance.isHaveHero(selectedHero.id))
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("transformTip13"));
                return;
            }

            UIManager.Open<TransformHeroSelectUI>();
        }
    }

    /// <summary>
    /// Only logs the panel and the clicked objects; list clicks do not change the selection here.
    /// </summary>
    protected override void OnContentClick(UILoopDraggablePanel panel, UnityEngine.GameObject go, GameObject target)
    {
        print(panel);
        print(go);
        print(target);
    }

    protected override void Terminate()
    {
        // Unsubscribes before base cleanup, and clears instance last.
        starLevelGroup.onContentClick -= StarLevelGroupClickHandler;
        base.Terminate();
        instance = null;
    }
}
