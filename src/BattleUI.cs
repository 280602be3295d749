/*
 * Main battle HUD. When the static pvpMode flag is set before initialization, it loads the PvP
 * prefab and finds the second side's widgets. Each frame it updates the clock, the summoned-ally
 * portrait, the stage star rating and the auto-battle effect from FightMain.Instance. Callers fill
 * it through SetData, SetUserData, SetHeroData and SetAngerData, then through SetGold or SetScore
 * during the fight. Terminate clears Instance and resets pvpMode, so pvpMode must be set again for
 * each PvP battle. Widgets such as stageIcon, goldLabel, skills and the stars are inherited from
 * BaseBattleUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleUI : BaseBattleUI,ITransitionNone
{
    public static BattleUI Instance;
    /// <summary>
    /// Read in Initialite to pick the PvP prefab and the second side's widgets; Terminate resets it
    /// to false.
    /// </summary>
    public static bool pvpMode = false;
    public UIPanel panel;
    public BattleUserUI user;
    public BattleUserUI user2;
    public BattleAngerUI anger2;

    public UIGroup actors;
    public UIGroup actors2;
    private ParticlesCtrl autoBattleEffect;
    public Shader normalShader;
    public Shader grayShader;
    /// <summary>
    /// Stars shown on the previous frame; it starts at 3, so the first call can fade from a full
    /// rating.
    /// </summary>
    int oldStarNum = 3;
    protected override void Initialite()
    {
        // Set before base.Initialite is called, so the base initialization runs with the PvP asset
        // id and Instance already assigned.
        if (pvpMode)
        {
            assetId = "Prefabs/Gui/BattlePVPUI";
        }
        Instance = this;
        base.Initialite();
        panel = GetComponent<UIPanel>();
        // Falls back to looking up shaders by name only when none were assigned on the component.
        if (normalShader == null)
        {
            normalShader = Shader.Find("Unlit/Transparent Colored");
        }
        if (grayShader == null)
        {
            grayShader = Shader.Find("Unlit - Transparent Colored (Gray)");
        }
        if (pvpMode)
        {
            user = ObjectUtil.Find<BattleUserUI>("AnchorActor/User", transform);
            user2 = ObjectUtil.Find<BattleUserUI>("AnchorActor2/User2", transform);
            actors = ObjectUtil.Find<UIGroup>("AnchorActor/Actors", transform);
            actors2 = ObjectUtil.Find<UIGroup>("AnchorActor2/Actors2", transform);
            anger2 = ObjectUtil.Find<BattleAngerUI>("AnchorSkill2/Anger2", transform);
        }
        if (autoSkillToggle != null)
        {
            autoBattleEffect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_zidongkaishi", true);
            autoBattleEffect.AddToUI(autoSkillToggle.transform);
            autoBattleEffect.transform.localScale = Vector3.one * 320;
            autoBattleEffect.transform.localPosition = new Vector3(0, 4, 0);
            autoBattleEffect.Play();
            autoBattleEffect.gameObject.SetActive(false);

            autoSkillToggleListener.onClick += onAutoToggleClick;
        }
        if (btnPauseListener != null)
        {
            btnPauseListener.onClick += onBtnPauseClick;
        }
        if (stageIcon != null)
        {
            // Stage and gold widgets stay hidden until one of the SetData overloads decides what
            // to show.
            stageIcon.enabled = stageLabel.enabled = false;
        }
        if (goldIcon != null)
        {
            goldIcon.enabled = false;
            goldLabel.gameObject.SetActive(false);
        }
        UIActorHeaderMgr.Instance.Initial(header.transform);
    }
    protected override void Terminate()
    {
        base.Terminate();
        Instance = null;
        pvpMode = false;
        UIActorHeaderMgr.Instance.Release();
    }
    void LateUpdate()
    {
        if (UIActorHeaderMgr.Instance != null)
        {
            UIActorHeaderMgr.Instance.Update(Time.deltaTime);
        }
    }
    /// <summary>
    /// Sprites run star3, star2, star1, so index 0 is star3. intnum is num rounded up. Sprites from
    /// intnum up to oldStarNum-1 fade out and double in size over 0.3 s, and the sprite at intnum-1
    /// gets partial alpha. For example, num 1.4 after 3 gives intnum 2: index 2 fades out and index
    /// 1 gets alpha 0.2+0.4*0.9=0.56. Storing intnum keeps the tweens from restarting each frame.
    /// </summary>
    void SetStarEnabled(float num)
    {
        UISprite[] sprites = new UISprite[] { star3, star2, star1 };
        int intnum = Mathf.CeilToInt(num);
        for (int i = 0; i < sprites.Length; i++)
        {
            UISprite sp = sprites[i];
            if (i < oldStarNum && i >= intnum)
            {
                TweenAlpha.Begin(sp.gameObject, 0.3f, 0f);
                TweenScale.Begin(sp.gameObject, 0.3f, Vector3.one * 2);
            }
            else if (i == intnum - 1)
            {
                sp.alpha = 0.2f + (num-(intnum-1))*0.9f;
            }
        }
        oldStarNum = intnum;
    }
    void Update()
    {
        if (FightMain.Instance == null)
        {
            return;
        }
        // NaN means no time limit, so elapsed time is shown; otherwise the remaining time is
        // shown. Both are whole seconds formatted by TimeSpan, so 125.4 shows "00:02:05".
        if (float.IsNaN(FightMain.Instance.leftTimeLimit))
        {
            timeLabel.text = new System.TimeSpan(0, 0, 0, Mathf.RoundToInt(Mathf.Max(0,FightMain.Instance.time))).ToString();
        }
        else
        {
            timeLabel.text = new System.TimeSpan(0, 0, 0, Mathf.RoundToInt(Mathf.Max(0, FightMain.Instance.leftTimeLimit))).ToString();
            // Red below 60 s. Below 10 s the alpha pulses as 0.75 plus or minus 0.25 on a sine
            // wave.
            Color col = FightMain.Instance.leftTimeLimit < 60 ? Color.red : Color.white;
            col.a = FightMain.Instance.leftTimeLimit < 10 ? Mathf.Sin((FightMain.Instance.leftTimeLimit-1000)*2)*0.25f + 0.75f : 1;
            timeLabel.color = col;
        }
        // While the friendly group is summoned, the icon is grey, the head disabled and the whole
        // seconds of life left are shown. The head is hidden once that group has all died.
        if (summonHead != null && FightMain.Instance.friendGroup!=null )
        {
            if (FightMain.Instance.friendGroup.IsSummon())
            {
                if (summonIcon.shader.name != grayShader.name)
                {
                    summonIcon.shader = grayShader;
                }
                summonHead.enabled = false;
                summonTimeLabel.text = Mathf.FloorToInt(FightMain.Instance.friendGroup.GetSummonLifeTime()).ToString();
                if (FightMain.Instance.friendGroup.IsAllDie())
                {
                    summonHead.gameObject.SetActive(false);
                }

            }
            else
            {
                if (summonIcon.shader.name != normalShader.name)
                {
                    summonIcon.shader = normalShader;
                }
                summonHead.enabled = true;
                summonTimeLabel.text = string.Empty;
            }
        }
        // Stars are shown only in STAGE mode with stage info; otherwise all three are disabled.
        if (star1 != null && star2 != null && star3 != null)
        {
            if (FightMain.Instance.modeId == BattleMode.STAGE && FightMain.Instance.stageInfo != null)
            {
                SetStarEnabled(FightMain.Instance.GetStarNumF());
            }
            else
            {
                star1.enabled = star2.enabled = star3.enabled = false;
            }
        }
        if (autoBattleEffect != null)
        {
            // The effect is visible while auto battle is selected and fades with this panel's
            // alpha.
            autoBattleEffect.gameObject.SetActive(autoSkillToggle.selected);
            if (Instance != null)
            {
                autoBattleEffect.Fade(Instance.panel.alpha);
            }
        }
    }
    public void SetGold(int v)
    {
        goldIcon.spriteName = "GOD_tubiao_jinbi";
        goldLabel.data = v;
    }
    /// <summary>
    /// The bar fills at 5000 and the awards unlock at thirds. For example, v 2000 gives bar 0.4,
    /// with awards 1 and 2 normal and awards 3 and 4 grey. Award 1 is always normal.
    /// </summary>
    public void SetScore(int v)
    {
        goldIcon.spriteName = "GOD_tubiao_dianshu";
        goldLabel.data = v;
        pointBar.value = Mathf.Clamp01(((float)v / 5000));
        SetIconEnabled(award1, true);
        SetIconEnabled(award2, (v >=  1666.6666f));
        SetIconEnabled(award3, (v >= 3333.3333f));
        SetIconEnabled(award4, (v >= 5000));
    }
    /// <summary>
    /// Chapter icon and stage number appear only in STAGE mode with a nonzero chapterId, and are
    /// hidden again if the chapter lookup returns null. A gold counter appears for STAGE with
    /// adventureID 0, and a score counter with bar and awards for TIME mode.
    /// </summary>
    public void SetData(UserStageData stage,BattleMode modeId)
    {
        if (modeId == BattleMode.STAGE && stage.GetInfo().chapterId != 0)
        {
            stageIcon.enabled = true;
            ChapterInfoData chapter = stage.GetInfo().GetChapter();
            stageIcon.spriteName = chapter != null ? chapter.GetIcon() : null;
            stageIcon.enabled = chapter != null;
            stageIcon.MakePixelPerfect();
            stageLabel.enabled = true;
            stageLabel.text = stage.GetInfo().stageNum.ToString();
            stageLabel.enabled = chapter != null;
        }
        else
        {
            stageIcon.enabled = false;
            stageLabel.enabled = false;
        }
        if (modeId == BattleMode.STAGE && stage.adventureID==0)
        {
            goldIcon.enabled = true;
            goldIcon.spriteName = "GOD_tubiao_jinbi";
            goldLabel.gameObject.SetActive(true);
            goldLabel.data = 0;
            pointBar.gameObject.SetActive(false);
        }
        else if (modeId == BattleMode.TIME)
        {
            goldIcon.enabled = true;
            goldIcon.spriteName = "GOD_tubiao_dianshu";
            goldLabel.gameObject.SetActive(true);
            goldLabel.data = 0;
            pointBar.gameObject.SetActive(true);
            pointBar.value = 0;
            if (FightMain.Instance.GetStageType() == StageInfoType.TIME_TREA)
            {
                // All award textures get one icon chosen by stage type; other stage types keep
                // their existing textures. SetScore(0) then empties the bar and greys awards 2 to
                // 4.
                award1.mainTexture = award4.mainTexture = award3.mainTexture = award2.mainTexture = this.award1.mainTexture = Util.GetIconTexture("GOD_ty_tubiao_bdjn", true);
            }
            else if (FightMain.Instance.GetStageType() == StageInfoType.TIME_BOSS)
            {
                award1.mainTexture = award4.mainTexture = award3.mainTexture = award2.mainTexture = this.award1.mainTexture = Util.GetIconTexture("GOD_ty_tubiao_wq", true);
            }
            else if (FightMain.Instance.GetStageType() == StageInfoType.TIME_DEFEND)
            {
                award1.mainTexture = award4.mainTexture = award3.mainTexture = award2.mainTexture = this.award1.mainTexture = Util.GetIconTexture("GOD_dwjy_tubiao", true);
            }
            else if (FightMain.Instance.GetStageType() == StageInfoType.TIME_TIME)
            {
                award1.mainTexture = award4.mainTexture = award3.mainTexture = award2.mainTexture = this.award1.mainTexture = Util.GetIconTexture("GOD_st_gold_1", true);
            }
            SetScore(0);
        }
        else
        {
            goldIcon.enabled = false;
            goldLabel.gameObject.SetActive(false);
            pointBar.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same swap as the skill button but with this HUD's shaders: it returns early if the texture
    /// has no shader or already has the target.
    /// </summary>
    public void SetIconEnabled(UITexture mGeometrySprite, bool v)
    {
        var shader = v ? normalShader : grayShader;
        if (mGeometrySprite.shader == null || mGeometrySprite.shader.name == shader.name)
            return;

        mGeometrySprite.shader = shader;
        mGeometrySprite.enabled = false;
        mGeometrySprite.enabled = true;
    }
    /// <summary>
    /// Tower battles show the tower icon and current level, with no gold or score.
    /// </summary>
    public void SetData(UserTowerData tower)
    {
        stageIcon.enabled = true;
        stageIcon.spriteName = "GOD_flt_tubiao_1";
        stageIcon.MakePixelPerfect();
        stageLabel.enabled = true;
        stageLabel.text = tower.curTowerLevel.ToString();
        goldIcon.enabled = false;
        goldLabel.gameObject.SetActive(false);
        pointBar.gameObject.SetActive(false);

    }
    protected void onBtnPauseClick(GameObject btn)
    {
        if (!FightMain.Instance.isStop)
        {
            UIManager.Open<GamePauseUI>();
        }
    }
    protected void onAutoToggleClick(GameObject btn)
    {
        if (!FightMain.Instance.isStop)
        {
            autoSkillToggle.selected = !autoSkillToggle.selected;
        }
    }
    /// <summary>
    /// Finds the slot item at the hero's data index in skills; returns null if skills is missing or
    /// no item exists there.
    /// </summary>
    public BattleSkillUI GetSkillUI(FightHero data)
    {
        if (skills == null)
            return null;
        GameObject go = skills.GetItem(skills.GetDataIndex(data));
        if (go != null)
        {
            return go.GetComponent<BattleSkillUI>();
        }
        return null;
    }
    public void Show()
    {
        gameObject.SetActive(true);
        GetComponent<UIPanel>().alpha = 1;
    }

    public void SetUserData(UserData userData,UserData userData2)
    {
        if(user!=null)
        {
            user.data = userData;
        }
        if(user2!=null)
        {
            user2.data = userData2;
        }
    }
    public void SetHeroData(List<FightHero> list,List<FightHero> list2)
    {
        if(actors!=null)
        {
            actors.setData(list);
        }
        if(actors2!=null)
        {
            actors2.setData(list2);
        }
        if (summonHead != null)
        {
            // The summon head is shown only when list2 has a first hero with data; the name comes
            // from the friend's user when available.
            if (list2!=null && list2.Count>0 && list2[0] != null && list2[0].data!=null)
            {
                summonHead.gameObject.SetActive(true);
                summonIcon.mainTexture = Util.GetIconTexture(list2[0].data.GetIcon());
                summonTimeLabel.text = string.Empty;
                if (FightMain.Instance != null && FightMain.Instance.friend != null &&FightMain.Instance.friend.user != null)
                {
                    summonNameLabel.text = FightMain.Instance.friend.user.name;
                }
            }
            else
            {
                summonHead.gameObject.SetActive(false);
            }
        }
        // One null entry is made per slot item, then heroes are right-aligned against index 3:
        // hero i goes to 3 - Count + i. For example, 2 heroes fill indices 1 and 2 and leave slot
        // 0 empty. This needs list non-null, at least 3 slot items and no more than 3 heroes.
        if (skills!=null)
        {
            List<FightHero> lst = new List<FightHero>();
            for (int i = 0; i < skills.items.Count; i++)
            {
                lst.Add(null);
            }
            for (int i = 0; i < list.Count; i++)
            {
                lst[3 - list.Count + i] = list[i];
            }
            skills.setData(lst);
        }
    }
    public void SetAngerData(FightSkillData data, FightSkillData data2)
    {
        if(anger!=null)
        {
            anger.data = data;
        }
        if(anger2!=null)
        {
            anger2.data = data2;
        }
    }
    /// <summary>
    /// Coroutine that fades the panel to alpha 0 over 1 s, waits each frame until the tween
    /// disables itself at the end, removes the tween component, then closes this UI through
    /// UIManager.
    /// </summary>
    public IEnumerator TweenToClose(bool destory)
    {
        var tween =  TweenAlpha.Begin(gameObject,1,0);
        while(tween.enabled)
        {
            yield return new WaitForEndOfFrame();
        }
        Object.Destroy(tween);
        if (transform == null)
            yield break;
        UIManager.Close(this);
    }
}
