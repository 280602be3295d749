/*
 * Also lists heroes by star tier for transforming, but this version defaults to a selection and
 * checks only one condition. Initialite hooks the star tabs and calls refresh directly. In the
 * single hero list, refresh selects heros[heroSelectedIndex] when no hero is chosen yet. In the
 * group list it clears the old highlight. showSelected pushes selectedHero to the detail panel and
 * highlights it. The transform button opens the select panel only when the achievement status for
 * selectedHero is 3.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TransformHeroUI : BaseTransformHeroUI, IPushPanel
{
    /// <summary>
    /// Non-null only between Initialite and Terminate.
    /// </summary>
    public static TransformHeroUI instance;

    public List<HeroInfoData> heros = new List<HeroInfoData>();
    
    public List<HeroGroupInfoData> heroGroups = new List<HeroGroupInfoData>();
    
    public int categoryId;
    
    public int starLevel = 1;
    
    public int heroSelectedIndex;
    
    public HeroInfoData selectedHero = new HeroInfoData();

    protected override void Initialite()
    {
        instance = this;
        base.Initialite();

        starLevelGroup.onContentClick += StarLevelGroupClickHandler;
        starLevelGroup.SetSelected(0);
        refresh();
    }


    public void refresh()
    {
        // Each refresh, including every tab switch, also updates the user's last login time.
        Profile.Instance.user.RefreshLastLoginTime();
        if (starLevel < 5)
        {
            heros = StaticData.Instance.GetHeroByStar(starLevel);
            heroList.gameObject.SetActive(true);
            heroList2.gameObject.SetActive(false);
            heroList.setData(heros, true);
            // When nothing is chosen the hero at heroSelectedIndex (0 by default) becomes
            // selected, which requires heros to have an entry at that index.
            if (selectedHero.id == 0)
            {
                heroList.setSelected(new int[] { heroSelectedIndex });
                selectedHero = heros[heroSelectedIndex];
            }
            showSelected();
        }
        else
        {
            heroGroups = StaticData.Instance.GetHeroGroupByStar(starLevel);
            heroList.gameObject.SetActive(false);
            heroList2.gameObject.SetActive(true);
            // The old highlight is cleared before the new groups are loaded; showSelected then
            // highlights the group found for selectedHero.
            heroList2.clearSelected();
            heroList2.setData(heroGroups, true);
            showSelected();
        }
    }

    public void showSelected()
    {
        // The detail panel shows selectedHero in both modes, even when that hero belongs to no
        // listed group.
        heroPanel.data = selectedHero;
        if (starLevel < 5)
        {
            heroList.setSelected(new System.Object[] { selectedHero });
        }
        else
        {
            int index = getGroupIndexBySelectedHero();
            print("index" + index);
            heroList2.setSelected(new int[] { index });
        }
    }

    /// <summary>
    /// Returns the index of the first group holding the selected hero in any of its three slots, or
    /// 0 when none does.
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
        // Zero-based tab index plus one; tab 0 is tier 1.
        starLevel = starLevelGroup.selectIndex + 1;
        refresh();
    }


    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnTransform.gameObject)
        {
            // Only status 3 opens the select panel; every other status shows the transformTip3
            // message.
            if (AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, selectedHero.id) == 3)
                UIManager.Open<TransformHeroSelectUI>();
            else
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("transformTip3"));
            }
                
        }
    }
    protected override void Terminate()
    {
        // Unsubscribes before base cleanup so the tab group no longer calls into a terminated
        // panel.
        starLevelGroup.onContentClick -= StarLevelGroupClickHandler;
        base.Terminate();
        instance = null;
    }
}
