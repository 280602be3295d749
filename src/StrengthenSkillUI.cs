/*
 * Skill strengthening screen: it picks a target skill, lists the owned skills that may be fed into
 * it, and lets the player fill up to six source slots by hand or automatically. The target is the
 * package screen's selection, or else the first owned skill of star 3 or lower that has a next ID.
 * Confirm checks the target, the sources, the gold and the table, then starts the base class's
 * send coroutine. That coroutine calls ProcessStrResult once for each consumed source. Each call
 * changes the skill ID or the bar offset, charges the cost, and takes the first source out of both
 * the profile and the slot list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class StrengthenSkillUI : StrengthenUI
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate, so other code sees null once the screen has
    /// closed.
    /// </summary>
    public static StrengthenSkillUI instance;
    /// <summary>
    /// Skill ID the target had just before its last successful strengthen.
    /// </summary>
    public int lastSkillID;
    int lastStrOffset;

    public StrenthInfoData strInfo;    //当前计算的强化结果
    /// <summary>
    /// Captured from GetStrLevel before each result is applied.
    /// </summary>
    public int lastStrLevel;    //显示的技能强化等级

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        strType = StrengthenType.StrengthenSkill;

        // A selection made in the package screen is used as the target first.
        if(PackageUI.instance != null)
            targetInfo.data = PackageUI.instance.selectedData;

        // Fallback target: the first owned skill of star 3 or lower whose table entry has a
        // non-zero next ID.
        if(targetInfo.data == null && Profile.Instance.userSkill.Count > 0)
        {
            foreach(var skill in Profile.Instance.userSkill)
            {
                if(skill.GetInfo().star <= 3 && skill.GetInfo().nextId != 0)
                {
                    targetInfo.data = skill;
                    break;
                }
            }
        }

        // Sorting buttons are hidden on this screen, so the list always uses SortRules.
        btnSort.gameObject.SetActive(false);
        btnSortTip.gameObject.SetActive(false);

        // The offset is a percentage from 0 to 100 and the bar takes 0 to 1, so an offset of 45
        // gives a bar of 0.45 and a label of "45%".
        strProcess.value = (targetInfo.data as UserSkillData).GetStrOffest() / 100.0f;
        labelProgressNum.text = (targetInfo.data as UserSkillData).GetStrOffest().ToString() + "%";
        // Caps the raise level quoted in the success-rate text.
        maxStrLevel = (targetInfo.data as UserSkillData).GetInfo().GetStrLevelCount();
        refresh();
    }

    public override void refresh()
    {
        // The list is rebuilt first, because GetDisplayElementList also sets the empty-list tips.
        // Then the slots, preview and cost are redrawn.
        sourceList.setData(GetDisplayElementList(sort), true);
        RefreshChosenElementments();
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if(gameObj == autoAdd.gameObject)
        {
            AutoAddSourceSkill();
        }
        else if(gameObj == confirm.gameObject)
        {
            // The checks run in a fixed order: target at max, no source, too little gold for the
            // first source's cost, sources no longer in the table. Each failed check shows its
            // pop-up and stops.
            if(!(targetInfo.data as UserSkillData).IsAbleToStrength())
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("skillStr_reachMax"));
                return;
            }

            if(strengthenElement.Count == 0)
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("skillStr_noSource"));
                return;
            }
            else if(CalculateStrengthenMoney() > Profile.Instance.user.gold)
            {
                Main.instance.StartCoroutine(LackGold());
                return;
            }
            else if(ContainInvalidSrc())
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("strength_remove"));
                // With removeInvalid set, RefreshChosenElementments drops those sources during
                // this refresh, and the player has to press confirm again.
                removeInvalid = true;
                refresh();
                return;
            }
            // Runs on this component, so Unity stops it if this screen's object is destroyed.
            StartCoroutine(SendStrengthenCoroutine());
        }
    }

    //强化结果的处理函数，成功的话返回true
    protected override bool ProcessStrResult(bool IsSuccess)
    {
        bool levelChange = false;

        UserSkillData userSkill = targetInfo.data as UserSkillData;

        // Strengthen level before this result is applied.
        lastStrLevel = userSkill.GetStrLevel();

        // The table row is chosen by the target's star, the star of the first source (the one this
        // step consumes) and the target's level. It is read before the skill ID changes.
        strInfo = StaticData.Instance.GetStrenghInfo((int)strType,
                                                    userSkill.GetInfo().star,
                                                    (strengthenElement[0] as UserSkillData).GetInfo().star,
                                                    userSkill.GetInfo().level);
        if(IsSuccess)
        {
            lastSkillID = userSkill.skillId;
            // Success moves the target to the next skill ID in the table.
            userSkill.skillId = userSkill.GetInfo().nextId;//目标技能ID跳到下一个级别

            //如果表示中的升级数大于1，可以将技能ID再跳。
            if(strInfo.raiseLevel > 1 && userSkill.GetInfo().nextId != 0)
                userSkill.skillId = userSkill.GetInfo().nextId;

            userSkill.strOffset = 0;//强化条偏移为0
            levelChange = true;

            // The level of the new skill ID is fed to the max-skill-level achievement.
            int skillLevel = StaticData.Instance.SkillInfoDataDictionary[userSkill.skillId].level;
            AchievementManager.Instance.UpdateAchievement(AchieveSubType.SkillMaxLevel, skillLevel, userSkill.skillId);
        }
        else
        {
            // On failure the skill stays and its bar grows by the row's offset. For example, 30
            // plus 15 gives 45%.
            userSkill.strOffset += strInfo.offset;
            lastStrOffset = strInfo.offset;
        }

        // Gold is charged on success and on failure alike.
        Profile.Instance.user.AddGold(-strInfo.cost);

        targetInfo.data = userSkill;

        // The first source is the one consumed. It leaves the owned skills and the slot list, so
        // the next loop step finds the next source at index 0.
        Profile.Instance.userSkill.Remove(strengthenElement[0] as UserSkillData);
        strengthenElement.Remove(strengthenElement[0]);

        RefreshChosenElementments();
        sourceList.setData(GetDisplayElementList(sort), true);

        return levelChange;
    }

    /// <summary>
    /// Copies the owned skills, so filtering and sorting leave the profile list untouched. Index 2
    /// selects the skill texts in SetEmptyInfo.
    /// </summary>
    List<UserSkillData> GetDisplayElementList(bool sort)
    {
        List<UserSkillData> save = new List<UserSkillData>(Profile.Instance.userSkill.ToArray());
        save = save.FindAll(new Predicate<UserSkillData>(FindContent));
        save.Sort(new Comparison<UserSkillData>(SortRules));
        SetEmptyInfo(save.Count == 0, 2);
        return save;
    }

    /// <summary>
    /// A skill may be a source only if its star is not above the target's, its heroId is 0, it is
    /// not the target itself, and the table has a row for the pair at the target's current level.
    /// </summary>
    bool FindContent(UserSkillData v)
    {
        UserSkillData target = targetInfo.data as UserSkillData;
        if(v.GetInfo().star > target.GetInfo().star)
            return false;
        if(v.heroId != 0)
            return false;
        if(target == v)
            return false;

        if(!IsInStrTable(v, target, StrengthenType.StrengthenSkill))
            return false;

        return true;
    }

    /// <summary>
    /// Fills the free slots, six at most in total. For example, with 2 slots taken and 10
    /// candidates, 4 are added.
    /// </summary>
    void AutoAddSourceSkill()
    {
        UserSkillData skill = targetInfo.data as UserSkillData;

        if(!skill.IsAbleToStrength())
        {
            PopUpUI popUp = UIManager.Open<PopUpUI>();
            popUp.SetPopUI(0, Localization.Get("strength_notValid"), string.Empty , null,null, null);
            return;
        }

        if(strengthenElement.Count == 6)
        {
            PopUpUI popUp = UIManager.Open<PopUpUI>();
            popUp.SetPopUI(0, Localization.Get("skillStr_tipsArrayFull"), string.Empty, null, null, null);
            return;
        }
        int newAddCount = 6 - strengthenElement.Count;

        List<UserSkillData> save = new List<UserSkillData>(Profile.Instance.userSkill.ToArray());
        save = save.FindAll(new Predicate<UserSkillData>(FindContent));
        // Sorting happens before skills already in slots are removed, so the candidates keep
        // AutoAddSortRules order.
        save.Sort(new Comparison<UserSkillData>(AutoAddSortRules));

        save = save.FindAll(new Predicate<UserSkillData>(NotInSourceArrays));

        // Clamps to the candidates left. If none are left, a tip is shown instead.
        newAddCount = newAddCount > save.Count ? save.Count : newAddCount;

        if(newAddCount == 0)
        {
            UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("skillStr_tipsNoSkillAdd"));
            return;
        }

        for(int i = 0; i < newAddCount; ++i)
        {
            strengthenElement.Add(save[i]);
        }

        refresh();
    }

    /// <summary>
    /// Display order: higher star first, then higher strengthen level, then higher id.
    /// </summary>
    int SortRules(UserSkillData v1, UserSkillData v2)
    {
        if(v2.GetInfo().star > v1.GetInfo().star)
            return 1;
        else if(v2.GetInfo().star < v1.GetInfo().star)
            return -1;

        if(v2.GetStrLevel() != v1.GetStrLevel())
        {
            return v2.GetStrLevel().CompareTo(v1.GetStrLevel());
        }

        return v2.id.CompareTo(v1.id);
    }

    /// <summary>
    /// Differs from SortRules only within a star, where lower strengthen levels come first.
    /// Auto-add therefore takes the least strengthened skills of the highest star first.
    /// </summary>
    int AutoAddSortRules(UserSkillData v1, UserSkillData v2)
    {
        if(v2.GetInfo().star > v1.GetInfo().star)
            return 1;
        else if(v2.GetInfo().star < v1.GetInfo().star)
            return -1;

        if(v2.GetStrLevel() != v1.GetStrLevel())
        {
            return v1.GetStrLevel().CompareTo(v2.GetStrLevel());
        }

        return v2.id.CompareTo(v1.id);
    }

    /// <summary>
    /// Excludes skills at star TOP_STAR - 1 or above and skills that cannot be strengthened
    /// themselves. Skills already in a slot are also excluded.
    /// </summary>
    bool NotInSourceArrays(UserSkillData v)
    {
        if(v.GetStar() >= (Const.TOP_STAR - 1) || !v.IsAbleToStrength())
            return false;

        return !strengthenElement.Contains(v);
    }

    /// <summary>
    /// Clears the static reference and asks the package screen to redraw, since strengthening
    /// changes the owned skills.
    /// </summary>
    protected override void Terminate()
    {
        instance = null;
        base.Terminate();
        if(PackageUI.instance != null)
        {
            PackageUI.instance.refresh(true);
        }
    }

    /// <summary>
    /// Called from the base Initialite, which runs before the rest of this class's Initialite.
    /// </summary>
    protected override void SetLabels()
    {
        tips.text = Localization.Get("skillStr_tips");
        confirmBtn.text = Localization.Get("skillStr_confirm");
        title.text = Localization.Get("skillStr_array");
        strengthHeroTitle.text = Localization.Get("skillStr_target");
        strengthSourceTitle.text = Localization.Get("skillStr_source");
        emptyInfoTips.text = Localization.Get("skillStr_emptyInfoTips");
    }
}
