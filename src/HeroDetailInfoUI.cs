/*
 * Fills the hero detail panel with a hero's group and relationship entries and five godship bars.
 * refresh picks the data source from whichever other UI singletons are open: a player hero with
 * the current fight formation, a catalogue entry from the collection or announcement screens, or a
 * friend's selected hero with that friend's formation. The checks run in that order and are not
 * exclusive, so a later matching branch overwrites the labels written by an earlier one. Player
 * and friend heroes go through RefreshUserHeroInfo, which also colours entries; catalogue entries
 * go through RefreshCollectionHeroInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroDetailInfoUI : BaseHeroDetailInfoUI, IForward, IModal
{
	private UserHeroData hero;
	private UserFormationData formation;
	
    protected override void Initialite()
    {
        base.Initialite();

        refresh();
    }

    public void refresh()
    {
        if (HeroInfoUI.instance != null && FightPrepareUI.instance != null)
        {
            hero = HeroInfoUI.instance.hero;
            formation = FightPrepareUI.instance.curFormation;
            // CaluFriendBuffs is called on the formation before RefreshUserHeroInfo, which reads
            // that formation for the active group count.
            formation.CaluFriendBuffs();
            RefreshUserHeroInfo();
        }
		
        if(CollectionListUI.instance != null)
        {
            // The collection entry is cast to HeroInfoData; the announcement screen is only
            // consulted when the collection screen is not open.
            RefreshCollectionHeroInfo(CollectionListUI.instance.curData as HeroInfoData);
        }
        else if(AnnounceItemUI.instance != null)
        {
            RefreshCollectionHeroInfo(AnnounceItemUI.instance.heroInfo);
        }

        if (FriendHeroInfoUI.instance)
        {

            hero = FriendHeroInfoUI.instance.SelectedHero;
            formation = FriendMainUI.profile.GetFormationById(FriendMainUI.profile.user.formationId);
            formation.CaluFriendBuffs();
            RefreshUserHeroInfo();
        }
    }


    /// <summary>
    /// Shows a catalogue hero: a new UserHeroData holding only the hero id gets its base properties
    /// computed, so nothing from the player's own copy appears, and this path sets no label
    /// colours.
    /// </summary>
    void RefreshCollectionHeroInfo(HeroInfoData heroInfo)
    {
        hero = new UserHeroData();
        hero.heroId = heroInfo.id;
        hero.CalBaseProperty();
        UILabel[] titleLabels = { relationTitle1, relationTitle2, relationTitle3, relationTitle4, relationTitle5, relationTitle6 };
        UILabel[] valueLabels = { relationValue1, relationValue2, relationValue3, relationValue4, relationValue5, relationValue6 };

        List<HeroGroupInfoData> groups = hero.GetAllHeroGroups();
        List<HeroRelationshipInfoData> relations = hero.GetHeroRelationships(false);

        // Six label pairs are filled in order: groups first, then relationships, then blanks; with
        // 2 groups and 3 relationships, slots 0-1 are groups, 2-4 relationships and 5 is cleared,
        // and entries beyond six are not shown.
        for (int i = 0; i < titleLabels.Length; i++)
        {
            if (i < groups.Count)
            {
                HeroGroupInfoData group = groups[i];
                titleLabels[i].text = group.name;
                valueLabels[i].text = group.GetNeedString(hero.heroId) + "\n" + group.GetBuff3().ToString(",");
            }
            else if (i < groups.Count + relations.Count)
            {
                HeroRelationshipInfoData relation = relations[i - groups.Count];
                titleLabels[i].text = relation.name.ToString();
                // A relationship with buffId 0 shows only its requirement text.
                valueLabels[i].text = relation.GetNeedString() + (relation.buffId == 0 ? string.Empty : relation.GetBuff().ToString(","));
            }
            else
            {
                titleLabels[i].text = string.Empty;
                valueLabels[i].text = string.Empty;
            }
        }

        // The first slot's extra line shows the first group's in-process buff; it is cleared when
        // the hero has no groups, and the empty notice appears instead.
        if (groups.Count > 0)
        {
            relationValue1Extra.text = "(" + Localization.Get("relationInfo_groupInProcess") + groups[0].GetBuff2().ToString(",") + ")";
        }
        else
        {
            relationValue1Extra.text = string.Empty;
        }

        emptyInfo.gameObject.SetActive(groups.Count == 0);
        // Each bar turns a multiplier into a bonus: hpGodship 1.25 reads "25%" and sets the
        // foreground width to 125.
        teamLevelValue1.text = Mathf.RoundToInt((heroInfo.hpGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground1.width = Mathf.RoundToInt(heroInfo.hpGodship * 100.0f);
        teamLevelValue2.text = Mathf.RoundToInt((heroInfo.apGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground2.width = Mathf.RoundToInt(heroInfo.apGodship * 100.0f);
        teamLevelValue3.text = Mathf.RoundToInt((heroInfo.acGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground3.width = Mathf.RoundToInt(heroInfo.acGodship * 100.0f);
        teamLevelValue4.text = Mathf.RoundToInt((heroInfo.spGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground4.width = Mathf.RoundToInt(heroInfo.spGodship * 100.0f);
        teamLevelValue5.text = Mathf.RoundToInt((heroInfo.scGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground5.width = Mathf.RoundToInt(heroInfo.scGodship * 100.0f);
    }



    void RefreshUserHeroInfo()
    {
        hero.CalBaseProperty(); // 需要重新计算玩家特有的属性
        UILabel[] titleLabels = { relationTitle1, relationTitle2, relationTitle3, relationTitle4, relationTitle5, relationTitle6 };
        UILabel[] valueLabels = { relationValue1, relationValue2, relationValue3, relationValue4, relationValue5, relationValue6 };

        List<HeroGroupInfoData> groups = hero.GetAllHeroGroups();
        List<HeroRelationshipInfoData> relations = hero.GetHeroRelationships(false);

        for (int i = 0; i < titleLabels.Length; i++)
        {
            if (i < groups.Count)
            {
                HeroGroupInfoData group = groups[i];
                titleLabels[i].text = group.name;
                valueLabels[i].text = group.GetNeedString(hero.heroId) + ",\n" + group.GetBuff3().ToString(",");
            }
            else if (i < groups.Count + relations.Count)
            {
                HeroRelationshipInfoData relation = relations[i - groups.Count];

                titleLabels[i].text = relation.name.ToString();
				valueLabels[i].text = relation.GetNeedString() + "," + (relation.buffId == 0 ? string.Empty : relation.GetBuff().ToString(","));
                // Relationship entries turn green when the hero has that relationship active, gray
                // otherwise.
                valueLabels[i].color = titleLabels[i].color = hero.IsActive(relation) ? Color.green : Color.gray;
            }
            else
            {
                titleLabels[i].text = string.Empty;
                valueLabels[i].text = string.Empty;
            }
        }

        if (groups.Count > 0)
        {
            // The count is judged against this formation and shown out of 2: at 0 everything stays
            // gray, at 1 the title and the in-process extra line are green, at 2 or more the title
            // and value are green and the extra line gray.
            int count = hero.GetActiveGroupCount(formation);
            HeroGroupInfoData group = groups[0];
            titleLabels[0].text += "（" + count.ToString() + "/2）";
			valueLabels[0].color = count > 1 ? Color.green : Color.gray;
            titleLabels[0].color = count > 0 ? Color.green:Color.gray; 
            relationValue1Extra.text = "(" + Localization.Get("relationInfo_groupInProcess") + group.GetBuff2().ToString(",") + ")";
            relationValue1Extra.color = count == 1 ? Color.green : Color.gray;
        }
        else
        {
            relationValue1Extra.text = string.Empty;
        }

        emptyInfo.gameObject.SetActive(groups.Count == 0);
        // Unlike the catalogue path, the multipliers come from the hero's own info record.
        HeroInfoData info = hero.GetInfo();
        teamLevelValue1.text = Mathf.RoundToInt((info.hpGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground1.width = Mathf.RoundToInt(info.hpGodship * 100.0f);
        teamLevelValue2.text = Mathf.RoundToInt((info.apGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground2.width = Mathf.RoundToInt(info.apGodship * 100.0f);
        teamLevelValue3.text = Mathf.RoundToInt((info.acGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground3.width = Mathf.RoundToInt(info.acGodship * 100.0f);
        teamLevelValue4.text = Mathf.RoundToInt((info.spGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground4.width = Mathf.RoundToInt(info.spGodship * 100.0f);
        teamLevelValue5.text = Mathf.RoundToInt((info.scGodship - 1.0f) * 100.0f).ToString() + "%";
        foreground5.width = Mathf.RoundToInt(info.scGodship * 100.0f);
    }


    protected override void ButtonClickHandler(GameObject gameObj)
    {
        // Only the confirm button closes the panel; other clicks do nothing here.
        if (gameObj == btnConfirm.gameObject)
        {
            UIManager.Close<HeroDetailInfoUI>();
        }
    }
}
