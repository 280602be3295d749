/*
 * Runs the friend-boss fight panel for a boss adventure owned by the player or by a friend. The
 * fight has a shared expiry countdown, a per-player cooldown between hits, and a pool of hit
 * attempts that recovers over time. refresh fills names, HP bar, reward text and tags from the
 * adventure cached in OnDataChange, then waits for the boss model to load before choosing the stun
 * or attack animation. Update re-reads expiry, recovery time, attempts and cooldown from the
 * adventure and Profile every frame, overwriting the local values. A prop-button click records the
 * prop in itemId's digits and sends the hit request on Main's coroutine runner. A successful hit
 * spends an attempt and then either updates HP and starts the cooldown or, on a kill, shows the
 * result and removes the adventure.
 */
using UnityEngine;

public class FriendBossUI : BaseFriendBossUI
{
    #region 变量
    private UserAdventureData friendBossAdventure;//好友大妖信息
    private UserHeroData hero;

    /// <summary>
    /// Seconds until this player may hit again, recomputed from the last hit time plus CD_BOSS; the
    /// 60 default is replaced in refresh.
    /// </summary>
    public float bossCD = 60.0f;//攻击大妖cd
    /// <summary>
    /// Gates the prop buttons and is set true only once bossCD reaches zero.
    /// </summary>
    public bool readyToHitBoss = true;
    public float leftTime;
    private float lastLeftTime;
    /// <summary>
    /// Holds the previous frame's bossCD, so Update re-enables hitting on the frame the cooldown
    /// reaches zero.
    /// </summary>
    public float lastBossCD;
    /// <summary>
    /// Seconds until an attempt recovers, read from Profile in Initialite and in each Update.
    /// </summary>
    public float challegeRecoveryTime = 10.0f;//打妖次数恢复
    private int hitBossNum;

    /// <summary>
    /// All three tables are indexed by bossProp - 1, and each rotates the same three icons. For
    /// bossProp 2, tag1, tag2 and tag3 show GOD_qy_tubiao_sheng, GOD_qy_tubiao_ping and
    /// GOD_qy_tubiao_fu.
    /// </summary>
    private string[] tagSpiritName1 = new string[] { "GOD_qy_tubiao_ping", "GOD_qy_tubiao_sheng", "GOD_qy_tubiao_fu" };
    private string[] tagSpiritName2 = new string[] { "GOD_qy_tubiao_fu", "GOD_qy_tubiao_ping", "GOD_qy_tubiao_sheng" };
    private string[] tagSpiritName3 = new string[] { "GOD_qy_tubiao_sheng", "GOD_qy_tubiao_fu", "GOD_qy_tubiao_ping" };

    #endregion

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        friendBossAdventure = data as UserAdventureData;
    }

    protected override void Initialite()
    {
        base.Initialite();
        challegeRecoveryTime = Profile.Instance.user.GetAdventureFriendBossRecovery();
        hitBossNum = Profile.Instance.user.GetAdventureFriendBossNum();
        timeValue.text = string.Empty;
        nextTimeValue.text = string.Empty;

    }

    private void RefreshTags()
    {
        if (friendBossAdventure == null)
        {
            return;
        }

        if(tag1 ==null || tag2 ==null || tag3 == null)
        {
            return;
        }

        // A last hit time of 0 means this player has not hit the boss yet, so all tags stay
        // hidden.
        int lastTime = friendBossAdventure.GetLastHitTime(Profile.Instance.user.id);
        // itemId packs the props used as decimal digits: hundreds for prop 1, tens for prop 2,
        // units for prop 3. itemId 101 enables tag1 and tag3 only.
        this.tag1.enabled = (lastTime == 0) ? false : friendBossAdventure.itemId / 100 == 1;
        this.tag2.enabled = (lastTime == 0) ? false : friendBossAdventure.itemId % 100 / 10 == 1;
        this.tag3.enabled = (lastTime == 0) ? false : friendBossAdventure.itemId % 10 == 1;
        if (lastTime != 0)
        {
            // bossProp is read as 1-based here, so it must lie in 1..3 to index the tables.
            this.tag1.spriteName = this.tagSpiritName1[friendBossAdventure.bossProp - 1];
            this.tag2.spriteName = this.tagSpiritName2[friendBossAdventure.bossProp - 1];
            this.tag3.spriteName = this.tagSpiritName3[friendBossAdventure.bossProp - 1];
        }
    }

    public void refresh(object obj)
    {
        data = obj;
        int lastHitTime = friendBossAdventure.GetLastHitTime(Profile.Instance.user.id);
        leftTime = friendBossAdventure.GetLeftTime();

        timeValue.text = leftTime <= 0 ? "00:00:00" : string.Empty;

        // The cooldown is the last hit time plus CD_BOSS minus now, floored at 0: with CD_BOSS 60
        // and a last hit 20 seconds ago, 40 remains.
        bossCD = Mathf.Max(0, lastHitTime + UserAdventureData.CD_BOSS - TimeUtil.GetNowInt());

        RefreshTags();
        // The boss is shown through a new hero record that carries only bossId as its heroId.
        hero = new UserHeroData();
        hero.heroId = friendBossAdventure.bossId;
        heroPanel.data = hero;

        // friendId 0 selects the reward text for the player's own boss.
        awardValue.text = Util.TranslateWildcard(friendBossAdventure.friendId == 0 ? Localization.Get("friendBoss_killaward2") : Localization.Get("friendBoss_killaward1"));

        RefreshBossHp(true);

        readyToHitBoss = bossCD <= 0;
        nextTimeValue.enabled = timeInfoTitle.enabled = !readyToHitBoss;
        if (friendBossAdventure.friendId != 0)
        {
            friendName.text = friendBossAdventure.friendName;
            friendName.color = Color.white;
            vipTag.enabled = true;
            Profile.SetVipLevelInfo(vipTag, friendBossAdventure.friendVipLevel);
        }
        else
        {
            friendName.text = Localization.Get("friendBoss_self");
            friendName.color = Color.yellow;
            vipTag.enabled = false;
        }
        // Places the VIP tag left of the name by the label's width, so the tag follows the length
        // of the name.
        Function.SetLocalPostionX(vipTag.transform, friendName.transform.localPosition.x - friendName.width);
        this.challengeRecoveryValue.text = this.challegeRecoveryTime == 0.0f ? "00:00:00" : string.Empty;
        this.challengeCountValue.text = this.hitBossNum.ToString() + "/" + UserAdventureData.MAX_FIGHT_NUM;
        // A boss already at 0 HP opens the report panel on top of this one.
        if (friendBossAdventure.bossHp == 0)
        {
            UIManager.Open<FriendBossReportUI>();
        }

        // RefreshBossState runs only after heroPanel.WaitForModelLoad has finished.
        StartCoroutine(InitAnim());
    }

    private System.Collections.IEnumerator InitAnim()
    {
        yield return StartCoroutine(heroPanel.WaitForModelLoad());
        RefreshBossState();
    }

    public void RefreshBossState()
    {
        if (heroPanel == null)
        {
            return;
        }

        int lastHitTime = friendBossAdventure.GetLastHitTime(Profile.Instance.user.id);
        bossCD = Mathf.Max(0, lastHitTime + UserAdventureData.CD_BOSS - TimeUtil.GetNowInt());
        // During the cooldown the boss holds the stun animation with random animations off; once
        // the cooldown is over, it plays attack and random animations resume.
        if (bossCD > 0)
        {
            heroPanel.enableRandomAnim = false;
            heroPanel.PlayAnim("stun");
        }
        else
        {
            heroPanel.enableRandomAnim = true;
            heroPanel.PlayAnim("attack");
        }
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        int propNum = 0;
        // All four conditions must hold. The branches below report only the cooldown and the
        // out-of-attempts cases, so an expired or missing adventure gets no message.
        if (readyToHitBoss && hitBossNum > 0 && friendBossAdventure != null && leftTime > 0)
        {
            if (gameObj == btn1.gameObject)
            {
                propNum = 1;
                // Sets the hundreds digit once to mark prop 1 as used: 10 becomes 110, and a
                // second press leaves it unchanged.
                if (friendBossAdventure.itemId < 100)
                {
                    friendBossAdventure.itemId += 100;
                }
            }
            else if (gameObj == btn2.gameObject)
            {
                // itemId % 100 < 10 means the tens digit is 0, so 101 becomes 111.
                if (friendBossAdventure.itemId % 100 < 10)
                {
                    friendBossAdventure.itemId += 10;
                }
                propNum = 2;
            }
            else if (gameObj == btn3.gameObject)
            {
                // A units digit of 0 is set to 1, so 110 becomes 111.
                if (friendBossAdventure.itemId % 10 < 1)
                {
                    friendBossAdventure.itemId++;
                }
                propNum = 3;
            }
            // propNum stays 0 for any other clicked object that reaches this point.
            Main.instance.StartCoroutine(SendHitBossCoroutine(propNum));

        }
        else if (!readyToHitBoss)
        {
            PopUpUI popUpUI = UIManager.Open<PopUpUI>();
            // The cooldown is floored to whole seconds for the warning.
            popUpUI.SetPopUI(1, string.Format(Localization.Get("friendBoss_warning1"), TimeUtil.FormatTime(Mathf.FloorToInt(bossCD))));
        }
        else if (hitBossNum <= 0)
        {
            PopUpUI popUpUI = UIManager.Open<PopUpUI>();
            popUpUI.SetPopUI(1, Localization.Get("friendBoss_warning2"));
        }
    }

    private System.Collections.IEnumerator SendHitBossCoroutine(int property)
    {
        RpcHitboss hitBoss = new RpcHitboss(friendBossAdventure.friendId, friendBossAdventure.id, property);
        yield return Main.instance.StartCoroutine(hitBoss.GetRequestEnum());

        // ret 0 marks success. Any other value only prints retmsg, and a null response skips
        // straight to the tag and state refresh.
        if (hitBoss.getInfoData != null && hitBoss.getInfoData.ret == 0)
        {
            int friendship;
            if (friendBossAdventure.friendId == 0)
            {
                friendship = 0;
            }
            else
            {
                // Friendship earned is godshipLevel times the damage dealt; the player's own boss
                // earns none.
                friendship = Profile.Instance.user.godshipLevel * hitBoss.getInfoData.hithp;
            }
            // An attempt is spent on every successful hit, whether or not it kills.
            ResetChallengeCount(false);
            if (hitBoss.getInfoData.lefthp > 0)
            {

                if (friendBossAdventure.friendId != 0)
                {
                    // The result text key is friendBoss_hitResult followed by 3 - hithp, so hithp
                    // 1 reads friendBoss_hitResult2.
                    UIManager.Open<PopUpUI>().SetPopUI(string.Format(Localization.Get("friendBoss_hitTips1"), 
                        Localization.Get("friendBoss_hitResult" + (3 - hitBoss.getInfoData.hithp)), 
                        hitBoss.getInfoData.hithp, friendship));
                }
                else
                {
                    UIManager.Open<PopUpUI>().SetPopUI(string.Format(Localization.Get("friendBoss_hitTips2"),
                        Localization.Get("friendBoss_hitResult" + (3 - hitBoss.getInfoData.hithp)),
                        hitBoss.getInfoData.hithp));
                }

                // Records the hit time as now, so the cooldown that Update computes starts from
                // this moment.
                friendBossAdventure.UpdateLastHitTime(Profile.Instance.user.id, TimeUtil.GetNowInt());
                friendBossAdventure.bossHp = hitBoss.getInfoData.lefthp;
                RefreshBossHp();
                // Disables hitting and shows the cooldown line until Update sees bossCD drop to
                // zero.
                ResetNextChallengeInfo(false);
            }
            else
            {
                string desc = string.Empty;
                desc = Localization.Get("friendBoss_slayed");
                if (hitBoss.getInfoData.award > 0)
                {
                    desc += Localization.Get("friendBoss_slayedAward");
                }
                else
                {
                    desc += Localization.Get("friendBoss_slayedNoAward");
                }
                UIManager.Open<PopUpUI>().SetPopUI(desc);
                TaskBeforeClose();
                // On a kill the coroutine ends here, skipping the tag and animation refresh
                // because the adventure is being removed.
                yield break;
            }
        }
        else if (hitBoss.getInfoData != null)
        {
            print(hitBoss.getInfoData.retmsg);
        }
        RefreshTags();
        RefreshBossState();
    }

    private void ResetNextChallengeInfo(bool active)
    {
        // active false sets the full CD_BOSS cooldown locally, and active true clears it.
        bossCD = active ? 0 : UserAdventureData.CD_BOSS;
        readyToHitBoss = active;
        nextTimeValue.enabled = timeInfoTitle.enabled = !active;
    }

    private void ResetChallengeCount(bool isIncrease)
    {
        if (isIncrease == false)
        {
            // Profile is updated with the count and recovery time before the local decrement. The
            // recovery timer is set to CD_FIGHTNUM_RECOVER only when it was not already running.
            Profile.Instance.user.resetAdventureFriendBossInfo(hitBossNum, (int)challegeRecoveryTime);
            hitBossNum--;
            if (challegeRecoveryTime <= 0)
            {
                challegeRecoveryTime = UserAdventureData.CD_FIGHTNUM_RECOVER;
            }
        }
        else
        {
            Profile.Instance.user.fbossNum++;
            hitBossNum++;
        }
        challengeCountValue.text = hitBossNum.ToString() + "/" + UserAdventureData.MAX_FIGHT_NUM.ToString();

    }

    void Update()
    {
        int sec = 0;
        // The adventure's remaining time is read each frame rather than counted down, and so are
        // bossCD and the attempt values below.
        leftTime = friendBossAdventure.GetLeftTime();
        
        
        if (leftTime > 0)
        {
            timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
        }

        // lastLeftTime starts at 0, so the expiry popup fires only when a live countdown runs out
        // while the panel is open.
        if (leftTime <= 0 && lastLeftTime > 0)
        {
            timeValue.text = "00:00:00";
            UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("friendboss_over"), null, null, TaskBeforeClose);
        }

        lastLeftTime = leftTime;
        challegeRecoveryTime = Profile.Instance.user.GetAdventureFriendBossRecovery();
        sec = Mathf.FloorToInt(challegeRecoveryTime);
        // A recovery time under one second shows as zeros instead of a formatted time.
        challengeRecoveryValue.text = sec == 0 ? "00:00:00" : TimeUtil.FormatTime(sec);

        hitBossNum = Profile.Instance.user.GetAdventureFriendBossNum();
        challengeCountValue.text = hitBossNum.ToString() + "/" + UserAdventureData.MAX_FIGHT_NUM.ToString();

        int lastHitTime = friendBossAdventure.GetLastHitTime(Profile.Instance.user.id);
        bossCD = Mathf.Max(0, lastHitTime + UserAdventureData.CD_BOSS - TimeUtil.GetNowInt());

        if (bossCD > 0)
        {
            sec = Mathf.FloorToInt(bossCD);
            nextTimeValue.text = sec == 0 ? "00:00:00" : TimeUtil.FormatTime(sec);
        }
        // Edge detection on bossCD: only the frame on which it first reaches 0 re-enables hitting
        // through ResetNextChallengeInfo(true).
        if (bossCD == 0 && lastBossCD > 0)
        {
            ResetNextChallengeInfo(true);
        }

        lastBossCD = bossCD;
    }

    /// <summary>
    /// The default arguments let this serve both as a PopUpUI close callback and as a direct call
    /// after a kill; either way it only removes the adventure.
    /// </summary>
    private void TaskBeforeClose(GameObject go = null, bool confirm = false)
    {
        if (AnotherActivityUI.instance != null)
        {
            AnotherActivityUI.instance.RemoveAdventureAndRefresh();
        }
    }

    private void RefreshBossHp(bool reset = false)
    {
        float hpValue = friendBossAdventure.bossHp * 1.0f / UserAdventureData.BOSS_MAX_HP;
        bossHpBar.SetBossHpBarValue(friendBossAdventure.bossHp, UserAdventureData.BOSS_MAX_HP, reset);
    }
}
