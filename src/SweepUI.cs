/*
 * Sweep result screen. UpdateData stores a sweep's amounts and starts MoveList, which adds one
 * result cell per run each second and scrolls to it. For each run it also applies energy, a sweep
 * card, gold, spirit, hero exp and that run's item to the profile. After the last run it plays a
 * finish effect, hands over and shows any equipment, and only then shows the close button. Closing
 * removes the effect and shows each entry of the new-adventure list, optionally jumping to the
 * adventure screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SweepUI : BaseSweepUI, IModal
{
    public static SweepUI instance;

    ParticlesCtrl particle1;

    UIScrollView srollView;

    public int gold;    //总计的金币
    public int exp;     //总计的经验
    public int spirit;  //总计的体力
    public int times;   //总计的扫荡次数

    public int step;         //当前扫荡的次数

    public StageInfoData stageInfo;

    public List<UserItemData> awards; //总计的获得item

    public List<UserItemData> userProp;// 获得的装备

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        // Close stays hidden until every run has been shown.
        btnClose.gameObject.SetActive(false);
        srollView = elementList.GetComponent<UIScrollView>();
        // The box stays disabled while cells are added and is enabled at the end only for more
        // than one run.
        box.enabled = false;
    }

    protected override void Terminate()
    {
        base.Terminate();

        instance = null;

        HeroShowerUI.TryShow(false);

        if(FightPrepareUI.instance != null)
            FightPrepareUI.instance.refresh();
    }

    /// <summary>
    /// awards needs at least times entries, one per run.
    /// </summary>
    public void UpdateData(StageInfoData stageInfo , int gold, int exp, int spirit, int times, List<UserItemData> awards, List<UserItemData> userProp)
    {
        this.stageInfo = stageInfo;
        this.gold = gold;
        this.exp = exp;
        this.spirit = spirit;
        this.awards = awards;
        this.times = times;
        this.userProp = userProp;

        StartCoroutine(MoveList());
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);
        if(go == btnClose.gameObject)
        {
            if(particle1 != null)
            {
                Destroy(particle1.gameObject);
            }
            UIManager.Close<SweepUI>();
            // Runs on Main so it keeps going after this screen has closed.
            Main.instance.StartCoroutine(CheckNewAdventure());
        }
    }

    IEnumerator MoveList()
    {
        yield return StartCoroutine(UIManager.WaitForUIAnim());
        var asset = Assets.Load("Prefabs/Gui/Cell/SweepUI_ElementList_Cell") as GameObject;
        int i = 0;
        while(i < times)
        {
            step = i;
            var go = NGUITools.AddChild(box.gameObject, asset);
            // Cells are 190 units apart, and the first sits 53 units above the box origin (i = 0
            // gives +53, i = 1 gives -137).
            go.transform.localPosition = Vector3.down* (190*i - 53);
            go.gameObject.SetActive(true);
            var render = go.GetComponent<SweepUIRender>();
            render.data = awards[i];

            AudioManager.instance.PlayClip("ui/startBattle");

            // The box is resized to the cells' bounds so the scroll view covers them all.
            var b = NGUIMath.CalculateRelativeWidgetBounds(box.transform);
            box.size = b.size;
            box.center = b.center;
            srollView.UpdateScrollbars(true);

            Profile.Instance.user.AddEnergy(-stageInfo.energy);
            Profile.Instance.user.AddSweepCard(-1);
            // The same gold, spirit and exp are added on every run, while awards[i] gives that
            // run's item.
            Profile.Instance.user.AddGold(gold);
            Profile.Instance.user.AddSpirit(spirit);

            UserFormationData format = Profile.Instance.GetCurFormation(BattleMode.STAGE);
            foreach(var hero in format.GetHeros(false))
            {
                hero.AddExp(exp);
            }

            Profile.Instance.getAward(awards[i], false);

            // From the second cell on, the scroll bar tweens to the end over one second, with
            // OnMove applying each value.
            if(i > 0)
            {
                iTween.ValueTo(gameObject, iTween.Hash("easeType", iTween.EaseType.easeOutBack, "onupdate", "OnMove", "from", scrollBar.value, "to", 1.0f, "time", 1.0f, "oncomplete", "MoveComplete"));       
            }
            
            // One second per run before the next cell appears.
            yield return new WaitForSeconds(1.0f);
            ++i;
        }

        // Finish effect, kept in particle1 so closing can destroy it.
        particle1 = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_saodangwancheng",true);
        particle1.AddToUI(null);
        particle1.Play(0);

        if(times > 1)
        {
            box.enabled = true;
        }

        if(userProp != null && userProp.Count > 0)
        {
            Profile.Instance.getAward(userProp, false);
            UIManager.Open<GetAwardsUI>().SetAwardUI(userProp);
        }

        btnClose.gameObject.SetActive(true);
    }

    void MoveComplete()
    {
    }

    /// <summary>
    /// iTween onupdate callback that moves the scroll bar.
    /// </summary>
    void OnMove(float v)
    {
        scrollBar.value = v;
    }

    /// <summary>
    /// Shows one pop-up per new adventure in turn and waits for each to close. If the player picks
    /// one, the loop stops and the adventure screen opens without its opening animation. The list
    /// is cleared either way.
    /// </summary>
    IEnumerator CheckNewAdventure()
    {
        bool gotoAdventureUI = false;

        if(AnotherActivityUI.newAdvenList.Count != 0)
        {
            for(int i = 0; i < AnotherActivityUI.newAdvenList.Count; i++)
            {
                AnotherActivityTriggerUI popUiTrigger = UIManager.Open<AnotherActivityTriggerUI>();
                popUiTrigger.InitUI(AnotherActivityUI.GetAdventureTriggerText(i), i);
                popUiTrigger.btnOK.text = Localization.Get("limitDungeon_noticeLabel");
                popUiTrigger.okTag.spriteName = "GOD_tubiao_qianwang";
                while(popUiTrigger != null)
                {
                    yield return new WaitForEndOfFrame();
                }

                gotoAdventureUI = AnotherActivityTriggerUI.isChoose;

                if(gotoAdventureUI)
                    break;
            }
            //如果去冒险
            if(gotoAdventureUI)
            {
                UIManager.CloseToMain();
                AnotherActivityUI.curr_adventure_uid = AnotherActivityUI.GetLastAdventureUID();
                // skipAnim is set only around this one open.
                UIManager.skipAnim = true;
                AnotherActivityUI adventureUi = UIManager.Open<AnotherActivityUI>();
                UIManager.skipAnim = false;
            }
            AnotherActivityUI.newAdvenList.Clear();
        }
    }

}
