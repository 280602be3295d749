/*
 * Shows a panel for spending the player's shared experience pool on one chosen hero. Initialite
 * registers the static instance, reads the pool value into both the current and the maximum, and
 * fills the hero list. A list click goes to ChangeHeroData, which fills the labels and replays the
 * hero panel's change animation. The upgrade and fill buttons check the selection and the pool,
 * then either send RpcAddinstexp with type 0 or 1 or show a localized tip. updateListHeroData
 * rebinds the selection to fresh profile data after a change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExpPool : BaseExpPool
{
    public static ExpPool instance = null;
    public int CurExp
    {
        get
        {
            return curExp;
        }
        set
        {
            if (value != curExp)
            {
                curExp = value;                
                // The multiplication by 1 keeps float division, so 300 of 1200 gives a slider
                // value of 0.25 and the text "300/1200".
                scheduleSlider.value = (float)curExp * 1 / maxExp;
                scheduleText.text = curExp.ToString() + "/" + maxExp.ToString();
            }
        }
    }
    public UserHeroData SelectedHero
    {
        get{
             return selectedHero;
            }
        set{
            if (value != selectedHero)
            {
                 selectedHero = value;                
            }
        }
    }
    //-------------hero-----------------
    private UserHeroData selectedHero;
    private int curExp;
    private int maxExp;
    private bool showHero = true;

    //刷新右边
    IEnumerator SetHeroPanelData(UserHeroData hero)
    {
        // Clearing the data and waiting for the UI animation before setting the hero makes the
        // panel play its change animation even when the same hero is set again.
        heroPanel.onDataChangeWhenSame = true;
        heroPanel.enabledChangeAnim = true;
        heroPanel.moveDistance = 2f;
        heroPanel.data = null;
        yield return StartCoroutine(UIManager.WaitForUIAnim());
        heroPanel.data = hero;
        heroPanel.ToggleModelVisible(true);
    }
    protected override void Initialite()
    {
        base.Initialite();
        instance = this;

        initUI();
    }
    void initUI()
    {
        curExp = Profile.Instance.ua.instExp;
        // Both values start from the same profile field, so the slider starts full.
        maxExp = Profile.Instance.ua.instExp;
        scheduleSlider.value = 1;
        scheduleText.text = curExp.ToString() + "/" + maxExp.ToString();
        heroList.setData(Profile.Instance.userHero, true);
        heroList.onContentClick += OnContentClick;
        upgradeLeftNum.text = "--/--";
        fullLevelLeftNum.text = "--/--";
        photoInfo.gameObject.SetActive(false);
    }

    void updateHeroData()
    {
        if (selectedHero.level <= LevelInfoData.GetMaxLevel())
        {
            // This is the experience still needed for the next level; if GetLevelMaxExp returns
            // 500 and GetLevelExp returns 320, it shows 180.
            upgradeLeftNum.text = (LevelInfoData.GetLevelMaxExp(selectedHero.level) - LevelInfoData.GetLevelExp(selectedHero.exp)).ToString();
            fullLevelLeftNum.text = (LevelInfoData.GetExp(LevelInfoData.GetMaxLevel()) - selectedHero.exp).ToString();
            levelLabel.text = string.Format(Localization.Get("ExpPoolUI_level"), selectedHero.level);
        }
    }
    protected override void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target)
    {
        UserHeroData data = heroList.getData(go) as UserHeroData;
        if (data != null)
        {
            ChangeHeroData(data);
        }
    }
    
    public void updateListHeroData()
    {
        heroList.setData(Profile.Instance.userHero, true);
        if (selectedHero != null)
        {
            // The selection is replaced with the matching profile object so that the labels show
            // the new level and experience; if ids repeat, the last match wins.
            foreach (var item in Profile.Instance.userHero)
            {
                if (selectedHero.id == item.id)
                {
                    selectedHero = item;
                }
            }
            updateHeroData();
        }
    }

    public void ChangeHeroData(UserHeroData _data)
    {
        // A null argument keeps the current selection and only redraws it.
        if (_data != null)
        {
            SelectedHero = _data;
        }        
        if (selectedHero != null)
        {
            photoInfo.gameObject.SetActive(true);
            if (selectedHero.level <= LevelInfoData.GetMaxLevel())
            {
                upgradeLeftNum.text = (LevelInfoData.GetLevelMaxExp(selectedHero.level) - LevelInfoData.GetLevelExp(selectedHero.exp)).ToString();
                fullLevelLeftNum.text = (LevelInfoData.GetExp(LevelInfoData.GetMaxLevel()) - selectedHero.exp).ToString();
            }
            levelLabel.text = string.Format(Localization.Get("ExpPoolUI_level"), selectedHero.level);
            heroName.text = selectedHero.GetInfo().GetName();
            stars.SetLevelStarCount(selectedHero.GetStar());
            strengthInfo.text = "+" + selectedHero.GetStrLevel().ToString();
            // Element values are taken as starting at 1, so element 1 reads the first sprite name.
            element.spriteName = Const.HERO_ELEMTNTS[selectedHero.GetInfo().element - 1];
            int jobIndex = selectedHero.GetInfo().job;
            // A job of 0 or less hides the tag instead of indexing the sprite table.
            if (jobIndex > 0)
            {
                jobTag.enabled = true;
                jobTag.spriteName = Const.HERO_JOB[jobIndex - 1];
            }
            else
            {
                jobTag.enabled = false;
            }

            heroBG.mainTexture = Util.GetIconTexture("GOD_yxxx_pai_di_" + selectedHero.GetStar());
            noHeroBG.gameObject.SetActive(false);            
            StartCoroutine(SetHeroPanelData(selectedHero));
        }
        else
        {
            photoInfo.gameObject.SetActive(false);
        }
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
        heroList.onContentClick -= OnContentClick;
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == helpBtn.gameObject)
        {
            UIManager.Open<AdventureHelpWindow>();
            UIManager.Get<AdventureHelpWindow>().Init(helpBtn.collider, Localization.Get("CheckInUI_help"),
                480, 270, 450);
        }
        else if (gameObj == upgradeBtn.gameObject)
        {
            // Upgrading needs a selected hero, a positive pool, and a pool at least as large as
            // the experience missing for the next level.
            if (selectedHero != null && curExp > 0 && LevelInfoData.GetLevelMaxExp(selectedHero.level) - LevelInfoData.GetLevelExp(selectedHero.exp) <= curExp)//可升级
            {
                Main.instance.StartCoroutine(RpcAddinstExp(selectedHero.id, 0));
            }
            else 
            {
                // The failure tips are checked in this order: no hero, empty pool, maximum level,
                // not enough experience. Only the two experience-related cases turn the remaining
                // count red.
                if (selectedHero == null)
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_selectHeroPlease"));
                }
                else if (0 >= curExp)//没药水
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_noExp"));
                    upgradeLeftNum.color = new Color(1, 0, 0);//红色
                }
                else if (selectedHero.level == LevelInfoData.GetMaxLevel())
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_maxLevel"));
                }
                else if (LevelInfoData.GetLevelMaxExp(selectedHero.level) - LevelInfoData.GetLevelExp(selectedHero.exp) > curExp)
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_notEnoughExp"));
                    upgradeLeftNum.color = new Color(1, 0, 0);//红色
                }
            }
        }
        else if (gameObj == maxValueBtn.gameObject)
        {
            // Filling to the maximum only needs a positive pool and a level below the cap; how
            // much is spent is left to the request.
            if (selectedHero != null && curExp > 0 && selectedHero.level < LevelInfoData.GetMaxLevel())//可升满级
            {
                Main.instance.StartCoroutine(RpcAddinstExp(selectedHero.id, 1));
            }
            else
            {
                if (selectedHero == null)
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_selectHeroPlease"));
                }
                else if (curExp==0)
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_noExp"));
                }
                else if (selectedHero.level == LevelInfoData.GetMaxLevel())
                {
                    AwardTipsManager.instance.showTips(Localization.Get("ExpPoolUI_maxLevel"));
                }
            }
        }
    }

    IEnumerator RpcAddinstExp(int heroId, int type)
    {
        // The coroutine runs on Main.instance rather than on this panel, so its lifetime is tied
        // to that object and not to this window.
        RpcAddinstexp rpc = new RpcAddinstexp(heroId, type);
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
    }
}
