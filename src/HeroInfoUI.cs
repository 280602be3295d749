/*
 * Shows the details of one hero and reacts to its buttons, mostly on top of the fight preparation
 * screen. Each refresh reads the selected hero from FightPrepareUI, or from FriendHeroInfoUI, and
 * fills in the labels, the equipment and passive skill icons, the computed stats and the bond
 * texts. Equipment and skill ids are copied into equipSlots and skillSlots after every refresh, so
 * the next refresh pulses only the icons whose id has changed. Local edits only set the static
 * equipChanged and skillChanged flags. The server requests go out when switching to a neighbouring
 * hero or when the panel closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroInfoUI : BaseHeroInfoUI, IPushPanel
{
    /// <summary>
    /// Hero being shown. setHeroInfo overwrites it from FightPrepareUI.selectedHero (or
    /// FriendHeroInfoUI.SelectedHero) on every refresh, so a value assigned from outside only lasts
    /// until the next refresh.
    /// </summary>
    public UserHeroData hero;
    /// <summary>
    /// Static, so it survives after the panel closes. It is set to true after any local equipment
    /// edit and reset to false by ChangeHero or ChangeHeroCoroutine once the equipment request has
    /// been started.
    /// </summary>
    public static bool equipChanged;
    public static bool skillChanged;
    public UIScrollView detailScrollView;
    /// <summary>
    /// Static, so the panel reopens in the same mode. Initialite applies it again without
    /// animation.
    /// </summary>
    public static bool detailMode = false;
    /// <summary>
    /// Scroll position of the detail view. Terminate saves it, and SwitchDetailMode restores it
    /// when it is called with the default scrollValue of -1.
    /// </summary>
    public static float detailScrollValue = 0;
    //一个英雄最多8个被动技能
    private int passiveSkillCount = 8;
    /// <summary>
    /// Whether the 3D model should be visible. SetHeroPanelData applies it after reloading the
    /// model, so switching heroes keeps the current choice.
    /// </summary>
    private bool showHero = true;
    /// <summary>
    /// Snapshot of slot_1..slot_5 in that order, taken at the end of each refresh. Index i matches
    /// slot_(i+1).
    /// </summary>
    private int[] equipSlots = new int[5];
    /// <summary>
    /// Snapshot of pSkillId_1..pSkillId_8. Index i matches pSkillId_(i+1).
    /// </summary>
    private int[] skillSlots = new int[8];
    public static HeroInfoUI instance = null;
    /// <summary>
    /// detailScrollView must be assigned before SwitchDetailMode runs, because in detail mode that
    /// method writes to its scroll bar. refresh fills every widget before the coroutine reloads the
    /// model.
    /// </summary>
    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        titleStr = "systemTitle_12";
        weapon.emptyIcon = "GOD_yxxx_tubiao_wuqi";
        head.emptyIcon = "GOD_yxxx_tubiao_toukui";
        ring.emptyIcon = "GOD_yxxx_tubiao_jiezhi";
        cloth.emptyIcon = "GOD_yxxx_tubiao_yifu";
        belt.emptyIcon = "GOD_yxxx_tubiao_yaodai";
        detailScrollView = contents.GetComponent<UIScrollView>();
        equipInfo.onContentClick += equipClickHandler;
        passiveSkill.onContentClick += skillClickHandler;

        UIEventListener.Get(lethalSkill.gameObject).onClick = this.ButtonClickHandler;
        UIEventListener.Get(relations.gameObject).onClick = this.ButtonClickHandler;
        
        // No animation here, and the -1 default restores the saved detailScrollValue.
        SwitchDetailMode(detailMode);
        refresh();
        StartCoroutine(SetHeroPanelData(hero));
    }

    /// <summary>
    /// setHeroInfo compares the hero against the previous snapshot to decide which icons pulse.
    /// Only after that do the Save calls record the new ids, so each change pulses once.
    /// </summary>
    public void refresh()
    {
        setHeroInfo();
        SaveCurrentEquipSlots();
        SaveCurrentSkillSlots();
    }

    private void equipClickHandler(UIGroup content, GameObject gameObj)
    {
        ReplaceUI replaceUI = UIManager.Open<ReplaceUI>();
        // selectIndex is zero-based and the hero slots are numbered from 1, so selecting the first
        // entry passes slot 1.
        replaceUI.slot = equipInfo.selectIndex + 1;
        replaceUI.heroInfo = hero;
        replaceUI.refresh();
    }
    private void skillClickHandler(UIGroup content, GameObject gameObj)
    {
        ReplaceUI replaceUI = UIManager.Open<ReplaceUI>();
        // Same zero-based to one-based shift as the equipment slot, here for the skill's job slot.
        replaceUI.jobOfSkill = passiveSkill.selectIndex + 1;
        replaceUI.heroInfo = hero;
        replaceUI.refresh();
    }

    /// <summary>
    /// Compares the clicked object by identity against each button in turn. A click on any other
    /// object does nothing.
    /// </summary>
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnFight.gameObject)
        {
            UIManager.Close<HeroInfoUI>();
            // Closes this panel, then puts the preparation screen into positioning mode and
            // redraws both of its side panels.
            FightPrepareUI.instance.uiStatus = FightPrepareUI.FightPrepareUIStatus.HeroPositioning;
            FightPrepareUI.instance.RefreshLeftPanel();
            FightPrepareUI.instance.RefreshRightPanel(true);
        }
        else if (gameObj == btnRest.gameObject)
        {
            UIManager.Close<HeroInfoUI>();
            // This local variable hides the hero field. The selected hero is matched by reference
            // against the three formation panels, and the matching formation position is set to 0
            // to empty it. If none matches, no position is cleared, but formationChanged is still
            // set.
            UserHeroData hero = FightPrepareUI.instance.selectedHero;
            if (hero == FightPrepareUI.instance.heroInfo.data)
            {
                FightPrepareUI.instance.curFormation.heroId_1 = 0;
            }
            else if (hero == FightPrepareUI.instance.heroInfo1.data)
            {
                FightPrepareUI.instance.curFormation.heroId_2 = 0;
            }
            else if (hero == FightPrepareUI.instance.heroInfo2.data)
            {
                FightPrepareUI.instance.curFormation.heroId_3 = 0;
            }

            FightPrepareUI.instance.formationChanged = true;
            FightPrepareUI.instance.uiStatus = FightPrepareUI.FightPrepareUIStatus.WaitForChoose;
            FightPrepareUI.instance.RefreshLeftPanel();
            FightPrepareUI.instance.RefreshRightPanel(true);
            // Cleared only after both refreshes, so those redraws still see the hero that was
            // removed.
            FightPrepareUI.instance.selectedHero = null;
        }
        //详情
        else if (gameObj == relations.gameObject)
        {
            AudioManager.instance.PlayClip("ui/click");
            // The scroll bar starts at 0.7 for heroes with 6 or more stars and at 1 otherwise. If
            // the panel is already in detail mode, SwitchDetailMode applies this value at once,
            // without animation.
            SwitchDetailMode(true, true, hero != null && hero.GetStar() >= 6 ? 0.7f : 1f);
        }
        //强化按钮
        else if (gameObj == btnEnforce.gameObject)
        {
            if (hero.IsAbleToStrength())
            {
                UIManager.Open<StrengthenHeroUI>();
            }
            else
            {
                PopUpUI popupUI = UIManager.Open<PopUpUI>();
                popupUI.SetPopUI(Localization.Get("equipPackage_cannotStr"));
            }
        }
        //进阶按钮
        else if (gameObj == btnRaiseStar.gameObject)
        {
            // The formation check comes first, so a hero in the formation gets this message even
            // when it could otherwise raise its star.
            if(hero.IsInFormation())
            {
                PopUpUI invalidPopup = UIManager.Open<PopUpUI>();
                invalidPopup.SetPopUI(Localization.Get("raisestar_heroInvalidInFormation"));
            }
            else if (hero.IsAbleToRaiseStar())
            {
                UIManager.Open<RaiseHeroStarUI>();
            }
            else
            {
                PopUpUI popupUI = UIManager.Open<PopUpUI>();
                // A hero already at MAX_STAR gets a different message from one that fails the
                // other requirements.
                if (hero.GetStar() == UserHeroDataBase.MAX_STAR)
                {
                    popupUI.SetPopUI(0, Localization.Get("raisestar_heroInvalid1"), null, null);
                }
                else
                {
                    popupUI.SetPopUI(0, Localization.Get("raisestar_heroInvalid"), null, null);
                }
            }
        }
        //技能
        else if (gameObj == btnSwitch0.gameObject)
        {
            SwitchDetailMode(true, true);
            // Only records the choice. The model's visibility changes at the next
            // SetHeroPanelData, not here.
            showHero = false;
        }
        //英雄
        else if (gameObj == btnSwitch1.gameObject)
        {
            SwitchDetailMode(false, true);
            heroPanel.ToggleModelVisible(true);
            showHero = true;
        }
        else if (gameObj == btnTakeOff.gameObject)
        {
            // The flags delay the server update until the hero changes or the panel closes.
            // refresh then pulses every icon whose id changed.
            hero.TakeOffAllEquip();
            hero.TakeOffAllSkill();
            equipChanged = true;
            skillChanged = true;
            refresh();
        }
        else if (gameObj == btnPutOn.gameObject)
        {
            // Both helpers replace whatever is currently equipped. The flags are set whatever the
            // result.
            AutoAddSkill();
            AutoAddEquip();
            equipChanged = true;
            skillChanged = true;
            refresh();
        }
        else if (gameObj == btnLeft.gameObject)
        {
            UserHeroData temp = FightPrepareUI.instance.GetLeftHero();
            if (temp != null)
            {
                // Pending changes are sent for the hero being left, before the selection moves.
                // The snapshot is taken for the new hero before refresh, so none of its icons
                // pulse.
                ChangeHero(hero);
                FightPrepareUI.instance.selectedHero = temp;
                hero = FightPrepareUI.instance.selectedHero;
                SaveCurrentEquipSlots();
                SaveCurrentSkillSlots();
                refresh();
                StartCoroutine(SetHeroPanelData(hero));
            }
        }
        else if (gameObj == btnRight.gameObject)
        {
            UserHeroData temp = FightPrepareUI.instance.GetRightHero();
            if (temp != null)
            {
                ChangeHero(hero);
                FightPrepareUI.instance.selectedHero = temp;
                hero = FightPrepareUI.instance.selectedHero;
                SaveCurrentEquipSlots();
                SaveCurrentSkillSlots();
                refresh();
                StartCoroutine(SetHeroPanelData(hero));
            }
        }
    }

    /// <summary>
    /// Squashes the three widgets to 0.01 width over 0.25 s and switches the mode while they are
    /// flat. It then expands them back over another 0.25 s. The UI camera is turned off for the
    /// whole 0.5 s and turned on again at the end.
    /// </summary>
    private IEnumerator SwitchDetailAnim(bool v, float scrollValue)
    {
        UIManager.ToggleUICamera(false);
        iTween.ScaleTo(heroSpecInfo.gameObject, iTween.Hash("x", .01f, "easeType", iTween.EaseType.easeInCirc, "time", .25f));
        iTween.ScaleTo(photoInfo.gameObject, iTween.Hash("x", .01f, "easeType", iTween.EaseType.easeInCirc, "time", .25f));
        iTween.ScaleTo(heroPanel.gameObject, iTween.Hash("x", .01f, "easeType", iTween.EaseType.easeInCirc, "time", .25f));
        yield return new WaitForSeconds(.25f);

        SwitchDetailMode(v, false, scrollValue);

        iTween.ScaleTo(heroSpecInfo.gameObject, iTween.Hash("x", 1f, "easeType", iTween.EaseType.easeOutCirc, "time", .25f));
        iTween.ScaleTo(photoInfo.gameObject, iTween.Hash("x", 1f, "easeType", iTween.EaseType.easeOutCirc, "time", .25f));
        iTween.ScaleTo(heroPanel.gameObject, iTween.Hash("x", 1f, "easeType", iTween.EaseType.easeOutCirc, "time", .25f));
        yield return new WaitForSeconds(.25f);

        UIManager.ToggleUICamera(true);
    }
    /// <summary>
    /// Animates only when asked to and when the mode actually changes. Otherwise the mode is
    /// applied at once. A scrollValue of -1 means "use detailScrollValue". For example, Initialite
    /// and btnSwitch0 pass -1, and the relations button passes 0.7 or 1.
    /// </summary>
    public void SwitchDetailMode(bool v, bool anim = false, float scrollValue = -1)
    {
        // Returns early, so the mode is set later inside SwitchDetailAnim by a call with
        // anim=false.
        if (anim && v != detailMode)
        {
            StartCoroutine(SwitchDetailAnim(v, scrollValue));
            return;
        }
        detailMode = v;
        if (v)
        {
            photoInfo.gameObject.SetActive(false);
            heroSpecInfo.gameObject.SetActive(true);
            detailScrollView.verticalScrollBar.value = scrollValue == -1 ? detailScrollValue : scrollValue;
            // The model panel's change animation is off in detail mode and on again in photo mode.
            heroPanel.enabledChangeAnim = false;
        }
        else
        {
            photoInfo.gameObject.SetActive(true);
            heroSpecInfo.gameObject.SetActive(false);
            heroPanel.enabledChangeAnim = true;
        }
    }
    private void RefreshEquip()
    {
        // The array order weapon, ring, head, cloth, belt matches slot_1..slot_5, which is the
        // index order used by CheckEquipChanged.
        ItemRender[] equipInfos = new ItemRender[] { weapon, ring, head, cloth, belt };
        weapon.data = Profile.Instance.GetEquipById(hero.slot_1);
        head.data = Profile.Instance.GetEquipById(hero.slot_3);
        ring.data = Profile.Instance.GetEquipById(hero.slot_2);
        cloth.data = Profile.Instance.GetEquipById(hero.slot_4);
        belt.data = Profile.Instance.GetEquipById(hero.slot_5);

        // Only slots whose id differs from the last snapshot are pulsed. On the first refresh the
        // snapshot is all zeros, so every filled slot pulses.
        for (int i = 0; i < equipInfos.Length; i++)
        {
            if (CheckEquipChanged(i))
            {
                TweenIcons(equipInfos[i].gameObject);
            }
        }
    }

    /// <summary>
    /// Pulse settings for TweenIcons. The icon jumps to 1.2 and then shrinks to 0.9 over 0.4 s. As
    /// public fields they can be changed in the Unity inspector.
    /// </summary>
    public float duration = 0.4f;
    public Vector3 scaleFrom = new Vector3(1.2f, 1.2f, 1.2f);
    public Vector3 scaleTo = new Vector3(0.9f, 0.9f, 0.9f);
    private void RefreshSkill()
    {
        // The array order matches pSkillId_1..pSkillId_8 and therefore CheckSkillChanged's
        // indices.
        ItemRender[] skillInfos = new ItemRender[] { skillInfo1, skillInfo2, skillInfo3, skillInfo4, skillInfo5, skillInfo6, skillInfo7, skillInfo8 };
        skillInfo1.data = Profile.Instance.GetSkillById(hero.pSkillId_1);
        skillInfo2.data = Profile.Instance.GetSkillById(hero.pSkillId_2);
        skillInfo3.data = Profile.Instance.GetSkillById(hero.pSkillId_3);
        skillInfo4.data = Profile.Instance.GetSkillById(hero.pSkillId_4);
        skillInfo5.data = Profile.Instance.GetSkillById(hero.pSkillId_5);
        skillInfo6.data = Profile.Instance.GetSkillById(hero.pSkillId_6);
        skillInfo7.data = Profile.Instance.GetSkillById(hero.pSkillId_7);
        skillInfo8.data = Profile.Instance.GetSkillById(hero.pSkillId_8);
        
        for (int i = 0; i < skillInfos.Length; i++)
        {
            if (CheckSkillChanged(i))
            {
                TweenIcons(skillInfos[i].gameObject);
            }
        }
    }

    /// <summary>
    /// The scale is set to scaleFrom first, so every pulse starts from the same size. The first
    /// pulse adds and configures a TweenScale component. Later pulses restart it with
    /// TweenScale.Begin toward scaleTo.
    /// </summary>
    private void TweenIcons(GameObject go)
    {
        go.transform.localScale = scaleFrom;
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenScale>();
            tween.from = scaleFrom;
            tween.to = scaleTo;
            tween.duration = duration;
        }
        else
        {
            TweenScale.Begin(go, duration, scaleTo);
        }
    }
    private void SaveCurrentEquipSlots()
    {
        equipSlots[0] = hero.slot_1;
        equipSlots[1] = hero.slot_2;
        equipSlots[2] = hero.slot_3;
        equipSlots[3] = hero.slot_4;
        equipSlots[4] = hero.slot_5;
    }
    private void SaveCurrentSkillSlots()
    {
        skillSlots[0] = hero.pSkillId_1;
        skillSlots[1] = hero.pSkillId_2;
        skillSlots[2] = hero.pSkillId_3;
        skillSlots[3] = hero.pSkillId_4;
        skillSlots[4] = hero.pSkillId_5;
        skillSlots[5] = hero.pSkillId_6;
        skillSlots[6] = hero.pSkillId_7;
        skillSlots[7] = hero.pSkillId_8;
    }
    /// <summary>
    /// Indices outside 0-4 return false.
    /// </summary>
    private bool CheckEquipChanged(int slotIndex)
    {
        switch (slotIndex)
        {
            case 0:
                return equipSlots[0] != hero.slot_1 ? true : false;
            case 1:
                return equipSlots[1] != hero.slot_2 ? true : false;
            case 2:
                return equipSlots[2] != hero.slot_3 ? true : false;
            case 3:
                return equipSlots[3] != hero.slot_4 ? true : false;
            case 4:
                return equipSlots[4] != hero.slot_5 ? true : false;
            default:
                return false;
        }
    }
    /// <summary>
    /// Indices outside 0-7 return false.
    /// </summary>
    private bool CheckSkillChanged(int slotIndex)
    {
        switch (slotIndex)
        {
            case 0:
                return skillSlots[0] != hero.pSkillId_1 ? true : false;
            case 1:
                return skillSlots[1] != hero.pSkillId_2 ? true : false;
            case 2:
                return skillSlots[2] != hero.pSkillId_3 ? true : false;
            case 3:
                return skillSlots[3] != hero.pSkillId_4 ? true : false;
            case 4:
                return skillSlots[4] != hero.pSkillId_5 ? true : false;
            case 5:
                return skillSlots[5] != hero.pSkillId_6 ? true : false;
            case 6:
                return skillSlots[6] != hero.pSkillId_7 ? true : false;
            case 7:
                return skillSlots[7] != hero.pSkillId_8 ? true : false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Takes the hero from the preparation screen if it exists, otherwise from the friend hero
    /// screen. With neither, it returns and leaves every widget unchanged.
    /// </summary>
    private void setHeroInfo()
    {
        if (FightPrepareUI.instance != null)
        {
            hero = FightPrepareUI.instance.selectedHero;
        }
        else if (FriendHeroInfoUI.instance)
        {
            hero = FriendHeroInfoUI.instance.SelectedHero;
        }
        else
        {
            return;
        }

        // The arrows are shown only when a neighbouring hero exists.
        btnLeft.gameObject.SetActive(FightPrepareUI.instance.GetLeftHero() != null);
        btnRight.gameObject.SetActive(FightPrepareUI.instance.GetRightHero() != null);

        // Base properties are computed before the buff steps below.
        hero.CalBaseProperty();

        // A hero outside the formation gets its friend buffs computed alone, the fight button
        // reads "fight", and rest is hidden. A hero inside it gets buffs for the whole formation,
        // and the button reads "change".
        if (hero.IsInFormation(FightPrepareUI.instance.curFormation) == false)
        {
            hero.CaluFriendBuffsAlone();

            //是否出击
            btnFight.label.gameObject.GetComponent<UILocalize>().key = "heroinfo_fight";
            btnFight.text = Localization.Get("heroinfo_fight");
            btnRest.gameObject.SetActive(false);
        }
        else
        {
            FightPrepareUI.instance.curFormation.CaluFriendBuffs();

            //是否出击
            btnFight.label.gameObject.GetComponent<UILocalize>().key = "heroinfo_change";
            btnFight.text = Localization.Get("heroinfo_change");

            //队伍只剩一个英雄时不能休息
            btnRest.gameObject.SetActive(FightPrepareUI.instance.curFormation.GetHeroCount() != 1);
        }
        //名字
        name.text = hero.GetInfo().name;
        //等级
        level.text = "Lv" + hero.level;
        // Exact equality here, while the experience bar below uses >=.
        if (hero.level == hero.GetInfo().maxLevel)
        {
            levelTag.gameObject.SetActive(true);
            levelInfo.text = "MAX";
            maxLevelInfo.enabled = false;
        }
        else
        {
            levelTag.gameObject.SetActive(false);
            maxLevelInfo.enabled = true;
            maxLevelInfo.text = string.Format(Localization.Get("heroinfo_maxLevel"), hero.GetInfo().maxLevel);
        }

        //是否出征
        UISprite sprite = fightTag;
        bool isInFormation = hero.IsInFormation(FightPrepareUI.instance.curFormation);
        fightTag2.enabled = isInFormation;
        sprite.enabled = isInFormation;

        RefreshEquip();

        //职业
        jobValue.text = Localization.Get(Const.HERO_JOBNAMES[hero.GetInfo().job - 1]);
        jobTag.spriteName = Const.HERO_JOB[hero.GetInfo().job - 1];

        //所属阵营
        int heroElement = hero.GetInfo().element;
        // For an element of 0 or below, the sprite keeps its previous name.
        if (heroElement > 0)
        {
            element.spriteName = Const.HERO_ELEMTNTS[heroElement - 1];
        }

        //必杀技能
        SkillInfoData lethalSkillInfo = StaticData.Instance.GetSkillByID(hero.GetInfo().aSkillId);
        lethalSkillIcon.mainTexture = Util.GetIconTexture(lethalSkillInfo.icon, true);
        lethalSkillName.text = lethalSkillInfo.name;
        lethalSkillDesc.text = lethalSkillInfo.GetSkillDescribe();
        //被动技能
        RefreshSkill();
        //经验槽
        if (hero.level >= hero.GetInfo().maxLevel)
        {
            progressBar.value = 1;
            labelProgressNum.text = "MAX";
        }
        else
        {
            // The result of GetLevelExp is the numerator and the level's maximum is the
            // denominator. For example, 150 of 600 gives a bar value of 0.25 and the text
            // "150/600".
            int exp = (int)LevelInfoData.GetLevelExp(hero.exp);
            int maxExp = LevelInfoData.GetLevelMaxExp(hero.level);
            progressBar.value = ((float)exp) / maxExp;
            labelProgressNum.text = exp + "/" + maxExp;
        }
        star.SetLevelStarCount(hero.GetInfo().star);
        strengthenValue.text = "+" + hero.strLevel;

        // Displayed stats come from a separate FightHeroData. It is filled from the hero and
        // passed through CalAllProperty together with skill buffs, friend buffs and zodiac
        // effects. The fight power is read from the hero itself.
        FightHeroData tempHero = new FightHeroData();
        tempHero.CopyFrom(hero, true);

        List<BuffEffectInfoData> effects = BuffInfoData.GetEffectsInBuffs(hero.GetSkillBuff());
        effects.AddRange(BuffInfoData.GetEffectsInBuffs(hero.friendBuffs));
        effects.AddRange(hero.GetRoot().ua.GetZodiacData().ToBuffEffects());

        tempHero.CalAllProperty(effects);
        fightPowerValue.data = hero.fightPower;
        valueLife.text = tempHero.maxHealth.ToString();
        valueAttack.text = tempHero.damage.ToString();
        valueSkilledAttack.text = tempHero.damageS.ToString();
        valueDefense.text = tempHero.defend.ToString();
        valueSkilledDefense.text = tempHero.defendS.ToString();

        //底板信息显示
        backGround2.mainTexture = Util.GetIconTexture("GOD_yxxx_pai_di_" + hero.GetStar(), false);
        //羁绊
        UILabel[] labels = new UILabel[] { relation0, relation1, relation2, relation3, relation4, relation5 };
        List<HeroGroupInfoData> heroGroups = hero.GetAllHeroGroups();
        List<HeroRelationshipInfoData> relations = hero.GetHeroRelationships(false);
        for (int i = 0; i < labels.Length; ++i)
        {
            if (i < heroGroups.Count)
            {
                HeroGroupInfoData heroGroup = heroGroups[i];
                int activeGroupCount=hero.GetActiveGroupCount(FightPrepareUI.instance.curFormation);
                // The group label shows the active group count plus one.
                labels[i].text = heroGroup.name + string.Format(Localization.Get("friendBuffGroupNumTitle"), (activeGroupCount + 1).ToString());
                labels[i].color = hero.IsActive(heroGroup, 2)||hero.IsActive(heroGroup, 3) ? Color.green : Color.gray;
            }
            else if (i < heroGroups.Count + relations.Count)
            {
                HeroRelationshipInfoData heroRelation = relations[i - heroGroups.Count];
                labels[i].text = heroRelation.name.ToString();
                labels[i].color = hero.IsActive(heroRelation) ? Color.green : Color.gray;
            }
            else
            {
                labels[i].text = string.Empty;
            }
        }
        // Shown only when the hero has no groups.
        emptyInfo.gameObject.SetActive(heroGroups.Count == 0);
        RefreshUserHeroInfo();
    }
    /// <summary>
    /// Fills the detail view with the same group-then-relationship layout, as title and value
    /// pairs. A relationship with buffId 0 shows only its requirement text. Unused rows are cleared
    /// and hidden.
    /// </summary>
    private void RefreshUserHeroInfo()
    {
        hero.CalBaseProperty();

        UILabel[] labelTitles = new UILabel[] { relationTitle1, relationTitle2, relationTitle3, relationTitle4, relationTitle5, relationTitle6 };
        UILabel[] labelValues = new UILabel[] { relationValue1, relationValue2, relationValue3, relationValue4, relationValue5, relationValue6 };
        List<HeroGroupInfoData> heroGroups = hero.GetAllHeroGroups();
        List<HeroRelationshipInfoData> heroRelations = hero.GetHeroRelationships(false);
        for (int i = 0; i < labelTitles.Length; ++i)
        {
            if (i < heroGroups.Count)
            {
                HeroGroupInfoData heroGroup = heroGroups[i];
                labelTitles[i].text = heroGroup.name;
                labelValues[i].text = heroGroup.GetNeedString(hero.heroId) + ",\n"
                    + heroGroup.GetBuff3().ToString(",");

                labelValues[i].enabled = labelTitles[i].enabled = true;
            }
            else if (i < heroGroups.Count + heroRelations.Count)
            {
                HeroRelationshipInfoData heroRelation = heroRelations[i - heroGroups.Count];
                labelTitles[i].text = heroRelation.name.ToString();
                labelValues[i].text = heroRelation.GetNeedString() + ",\n" +
                    (heroRelation.buffId == 0 ? string.Empty : heroRelation.GetBuff().ToString(","));
                labelValues[i].color = labelTitles[i].color = hero.IsActive(heroRelation) ? Color.green : Color.gray;
                labelValues[i].enabled = labelTitles[i].enabled = true;
            }
            else
            {
                labelTitles[i].text = string.Empty;
                labelValues[i].text = string.Empty;
                labelValues[i].enabled = labelTitles[i].enabled = false;
            }
        }
        // Row 0 belongs to the first group and has three separately coloured parts. For example,
        // with activeGroupCount 1 the title and the extra buff line are green and the value line
        // is gray. With 2 the title and value are green and the extra line is gray.
        if (heroGroups.Count > 0)
        {
            // The relations button is usable only when the hero has a group.
            relations.enabled = true;
            int activeGroupCount=hero.GetActiveGroupCount(FightPrepareUI.instance.curFormation);
            HeroGroupInfoData heroGroup = heroGroups[0];
            labelTitles[0].text += string.Format(Localization.Get("friendBuffGroupNumTitle"), (activeGroupCount + 1).ToString());
            labelValues[0].color = activeGroupCount > 1 ? Color.green : Color.gray;
            labelTitles[0].color = activeGroupCount > 0? Color.green : Color.gray;
            relationValue1Extra.text = "(" + Localization.Get("relationInfo_groupInProcess") + heroGroup.GetBuff2().ToString(",") + ")";
            relationValue1Extra.color = activeGroupCount == 1 ? Color.green : Color.gray;
        }
        else
        {
            relations.enabled = false;
            relationValue1Extra.text = string.Empty;
        }

        emptyInfo1.gameObject.SetActive(heroGroups.Count == 0);
        relationDetail.gameObject.SetActive(heroGroups.Count != 0);

        HeroInfoData heroInfo = hero.GetInfo();
        // Each stat multiplier is shown as a percentage above 1. For example, 1.15 gives
        // (1.15-1)*100 = 15, shown as "15%". A value of 1 gives "0%".
        teamLevelValue1.text = Mathf.RoundToInt((heroInfo.hpGodship - 1) * 100) + "%";
        teamLevelValue2.text = Mathf.RoundToInt((heroInfo.apGodship - 1) * 100) + "%";
        teamLevelValue3.text = Mathf.RoundToInt((heroInfo.acGodship - 1) * 100) + "%";
        teamLevelValue4.text = Mathf.RoundToInt((heroInfo.spGodship - 1) * 100) + "%";
        teamLevelValue5.text = Mathf.RoundToInt((heroInfo.scGodship - 1) * 100) + "%";
    }
    /// <summary>
    /// The data is cleared first and the method waits for the UI animation before assigning the
    /// hero. onDataChangeWhenSame is set so that a hero equal to the previous one is still handled
    /// as a change.
    /// </summary>
    private IEnumerator SetHeroPanelData(UserHeroData hero)
    {
        heroPanel.onDataChangeWhenSame = true;
        heroPanel.moveDistance = 2;
        heroPanel.data = null;
        yield return StartCoroutine(UIManager.WaitForUIAnim());
        heroPanel.data = hero;
        heroPanel.ToggleModelVisible(showHero);
    }
    /// <summary>
    /// Runs on Main.instance, without waiting, for the hero passed in, which is the one being left,
    /// not the field.
    /// </summary>
    private void ChangeHeroEquipCoroutine(UserHeroData hero)
    {
        RpcSetequipbyheroid setHeroEquip = new RpcSetequipbyheroid(hero.id, hero.ComposeChangeEquipRequest());
        Main.instance.StartCoroutine(setHeroEquip.GetRequestEnum());
    }
    private void ChangeHeroPassiveSkillCoroutine(UserHeroData hero)
    {
        RpcSetskillbyheroid setHeroSkill = new RpcSetskillbyheroid(hero.id, hero.ComposeChangeSkillRequest());
        Main.instance.StartCoroutine(setHeroSkill.GetRequestEnum());
    }
    /// <summary>
    /// Unlike the overloads above, these use the hero field and can be waited on, which
    /// ChangeHeroCoroutine relies on.
    /// </summary>
    private IEnumerator ChangeHeroEquipCoroutine()
    {
        RpcSetequipbyheroid setHeroEquip = new RpcSetequipbyheroid(hero.id, hero.ComposeChangeEquipRequest());
        yield return Main.instance.StartCoroutine(setHeroEquip.GetRequestEnum());
    }

    private IEnumerator ChangeHeroPassiveSkillCoroutine()
    {
        RpcSetskillbyheroid setHeroSkill = new RpcSetskillbyheroid(hero.id, hero.ComposeChangeSkillRequest());
        yield return Main.instance.StartCoroutine(setHeroSkill.GetRequestEnum());
    }

    /// <summary>
    /// Clears every skill, equips the list the profile returns for this hero, then removes the
    /// "new" mark from each equipped skill.
    /// </summary>
    private void AutoAddSkill()
    {
        if (hero != null)
        {
            hero.TakeOffAllSkill();

            List<UserSkillData> skills = Profile.Instance.GetSkillByJob(hero);

            hero.SetSkills(skills);

            foreach (UserSkillData temp in skills)
            {
                if (temp.IsNew() == true)
                {
                    temp.ClearNewTag();
                }
            }
        }
    }
    /// <summary>
    /// Runs slots 1 to 5. Each slot gets the profile's top pick, which may be null. The "new" mark
    /// is cleared only for a non-null pick.
    /// </summary>
    private void AutoAddEquip()
    {
        if (hero != null)
        {
            for (int i = 1; i < 6; ++i)
            {
                UserEquipData userEquip = Profile.Instance.GetTopEquipForHero(i, hero);
                hero.SetEquipment(userEquip);
                if (userEquip != null)
                {
                    if (userEquip.IsNew())
                    {
                        userEquip.ClearNewTag();
                    }
                }
                HeroInfoUI.equipChanged = true;
            }
        }
    }

    /// <summary>
    /// Only heroes in the player's own list are sent. Each flag is cleared as soon as its request
    /// starts, so it does not wait for a reply.
    /// </summary>
    private void ChangeHero(UserHeroData hero)
    {
        if (Profile.Instance.userHero.Contains(hero) == false )
        {
            return;
        }
        if (equipChanged)
        {
            ChangeHeroEquipCoroutine(hero);
            equipChanged = false;
        }
        if (skillChanged)
        {
            ChangeHeroPassiveSkillCoroutine(hero);
            skillChanged = false;
        }
    }
    /// <summary>
    /// Sends the requests one after the other. The skill request starts only after the equipment
    /// request's coroutine has finished.
    /// </summary>
    private IEnumerator ChangeHeroCoroutine()
    {
        if (Profile.Instance.userHero.Contains(hero) == false)
        {
            yield break;
        }
        if (equipChanged)
        {
            yield return Main.instance.StartCoroutine(ChangeHeroEquipCoroutine());
            equipChanged = false;
        }
        if (skillChanged)
        {
            yield return Main.instance.StartCoroutine(ChangeHeroPassiveSkillCoroutine());
            skillChanged = false;
        }
    }
    /// <summary>
    /// Runs the save on Main.instance because this panel is being closed. It refreshes the
    /// preparation screen and stores the scroll position before the base cleanup, and instance is
    /// cleared last.
    /// </summary>
    protected override void Terminate()
    {
        if (Main.instance != null)
        {
            Main.instance.StartCoroutine(ChangeHeroCoroutine());
        }
        if (FightPrepareUI.instance != null)
        {
            FightPrepareUI.instance.refresh();
        }
        if (detailScrollView != null)
        {
            detailScrollValue = detailScrollView.verticalScrollBar.value;
        }
        base.Terminate();
        instance = null;
    }
}
