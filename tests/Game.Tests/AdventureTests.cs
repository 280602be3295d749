/*
 * Drives the adventure hub end to end through simulated clicks, canned server replies and frame
 * runs, then checks the requests sent, the popups shown and the state left in Profile.Instance.
 * Each test first calls OpenAdventures, which enters the game and waits for
 * AnotherActivityUI.instance; Cells, Select and Content all read that static instance, so they
 * only work after it. Select clicks an entry's cell so its panel is built under the hub's
 * container, and Content finds that panel. Tap clicks a panel button and waits until
 * RpcBase.rpcList is empty, so the asserts after it see the server's reply already applied to the
 * profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Adventures: the hub from the home screen's adventure button (and the offer after a
/// sweep), the friend boss, the boss treasure fight on the battle core, hero training and instant
/// exp, the timed goal, bargain goods, the free recruit and the skill chest; then the rules they
/// rest on: the lock, expiry, the "new" mark, the boss's cooldown, hits and time, the training
/// tiers and max level, the goal's claim rule and the price check.
/// Shipped adventures: 1 training (hero 1), 2 instant exp (hero 4 to 15), 3 bargain (goods 8001),
/// 5 boss treasure (stage 10101, gear 2004), 9 free recruit (goods 8002), 10 timed goal (own a
/// Priest, gear 2005); user.getFBoss adds the bosses 4 (Bryn's) and 7 (the player's own).
/// </summary>
public class AdventureTests : GameTest
{
    static void OpenAdventures()
    {
        EnterGame();
        Click("FunGrp/BtnAdventure");
        // Waiting for the empty RPC list as well as the window makes sure the user.getFBoss reply
        // has been handled, so the boss entries 4 and 7 are already listed when the test reads the
        // cells.
        Assert.True(RunUntil(() => AnotherActivityUI.instance != null && RpcBase.rpcList.Count == 0));
        // One more second lets the list lay out its cells and build the default panel before any
        // test looks at them.
        Run(1);
    }

    static List<AnotherActivityButtonRender> Cells()
    {
        // Only renders that carry an adinfo count as entries; any other render under elementList
        // is skipped, so ids are read only from real adventures.
        return AnotherActivityUI.instance.elementList.GetComponentsInChildren<AnotherActivityButtonRender>().Where(c => c.adinfo != null).ToList();
    }

    static List<int> Listed()
    {
        return Cells().Select(c => c.adinfo.id).ToList();
    }

    static void Select(int id)
    {
        // FirstOrDefault gives null for an id that is not listed, and the assert then fails with
        // that id in its message instead of a null reference in Click.
        AnotherActivityButtonRender cell = Cells().FirstOrDefault(c => c.adinfo.id == id);
        Assert.True(cell != null, "no entry " + id);
        Click(cell.gameObject);
        Run(0.5f);
    }

    /// <summary>
    /// The panel shown for the selected entry.
    /// </summary>
    static T Content<T>() where T : Component
    {
        // GetComponentInChildren returns the first match, which is enough because the container
        // holds one panel at a time, as the first test checks after its last Select.
        return AnotherActivityUI.instance.container.GetComponentInChildren<T>();
    }

    static void Tap(Component button)
    {
        Click(button.gameObject);
        // A tap may send nothing when a client-side rule refuses it; the wait then ends at once
        // because the list is already empty.
        Assert.True(RunUntil(() => RpcBase.rpcList.Count == 0));
        Run(0.5f);
    }

    static void ClosePopup()
    {
        Click("PopUpUI/BtnOK");
        Run(0.5f);
    }

    static int Equips(int equipId)
    {
        // Counts matching gear pieces rather than reading one, so a win that adds a piece shows as
        // the count plus one.
        return Profile.Instance.userEquip.Count(e => e.equipId == equipId);
    }

    [Fact]
    public void AdventuresOpenFromHomeAndEachTypeShowsItsPanel()
    {
        OpenAdventures();

        Assert.Contains("user.getFBoss", Received);
        // The energy and skill chest entries first, bosses last, the reached goal and the finished
        // training before the rest.
        List<int> ids = Listed();
        // Take and Skip split the list into groups by position, and each group after the first is
        // sorted before comparing, so only which ids fall in each group is checked, not their
        // order inside it.
        Assert.Equal(new[] { 0, -1 }, ids.Take(2));
        Assert.Equal(new[] { 1, 10 }, ids.Skip(2).Take(2).OrderBy(i => i));
        Assert.Equal(new[] { 2, 3, 5, 9 }, ids.Skip(4).Take(4).OrderBy(i => i));
        Assert.Equal(new[] { 4, 7 }, ids.Skip(8).OrderBy(i => i));
        Assert.NotNull(Content<RecEnergyUI>());

        Select(-1);
        Assert.NotNull(Content<SkillChestUI>());
        Select(1);
        Assert.NotNull(Content<TrainHeroQiyuUI>());
        Assert.Equal("Trainer", AnotherActivityUI.instance.titleName.text);
        Select(2);
        Assert.NotNull(Content<GetEXPInstantUI>());
        Select(3);
        Assert.NotNull(Content<BargainGoodsUI>());
        Select(4);
        Assert.NotNull(Content<FriendBossUI>());
        Select(5);
        Assert.NotNull(Content<BossTreasureUI>());
        Select(9);
        Assert.NotNull(Content<FreeRecruitUI>());
        Select(10);
        Assert.NotNull(Content<GodBlessHardworkerUI>());
        // Exactly one child under the container shows that each selection replaces the previous
        // panel instead of stacking them.
        Assert.Single(AnotherActivityUI.instance.container.Cast<Transform>());

        Click("AnotherActivityUI/btnDes");
        Assert.Equal("adventure_des_collectHero", UIManager.Get<AdventureHelpWindow>().adventureTxt.text);
        AssertNoErrors();
    }

    [Fact]
    public void NewAdventureFromASweepIsOfferedAndOpensTheHub()
    {
        // Sweeping takes three stars on the stage (and the stage 10315 passed).
        ReplyChanged("user.getInfo", "{\"stageId\": 10201, \"star\": 2,", "{\"stageId\": 10201, \"star\": 3,");
        Reply("user.stageSweep", "{\"gold\": 200, \"exp\": 100, \"userItem\": [{\"itemType\": 100, \"itemId\": 1, \"itemNum\": 20}]," +
            " \"userAdventure\": [{\"id\": 11, \"adventureId\": 303, \"createTime\": 1749038400}]}");
        OpenAdventures();
        // The uid of the last listed entry is read before the sweep so it can be matched when the
        // offer reopens the hub.
        int last = AnotherActivityUI.GetLastAdventureUID();
        Click("TopRightAnchor/BtnReturn");
        Run(1);
        Click("FunGrp/BtnAdvance");
        Run(1);
        Click("Cell0(default)/BtnChallenge");
        Run(1);
        Click("RightBottomArea/Sweep/BtnSweep");
        Run(3);
        Click("SweepUI/BtnClose");
        Run(1);

        AnotherActivityTriggerUI offer = AnotherActivityTriggerUI.instance;
        Assert.NotNull(offer);
        Assert.Equal("Peddler", offer.titleName.text);
        Assert.Equal("limitDungeon_noticeBargain", offer.mainContent.text);
        // The entry added by the sweep reply is marked new until the hub shows it.
        Assert.True(Profile.Instance.GetAdventureById(11).isNew);
        Click("AnotherActivityTriggerUI/BtnOK");
        Run(1);

        // The hub opens again at the entry it listed last.
        Assert.Equal(last, AnotherActivityUI.instance.currAdinfo.id);
        Assert.Contains(11, Listed());
        // Opening the hub from the offer empties the list of adventures still waiting to be
        // announced.
        Assert.Empty(AnotherActivityUI.newAdvenList);
        AssertNoErrors();
    }

    [Fact]
    public void ExpiredEntriesDropAndSelectingClearsTheNewMark()
    {
        // 3 ran out before the session; hero 4 already stands at the level 2 would lift it to.
        ReplyChanged("user.getInfo", "{\"id\": 3, \"adventureId\": 303, \"status\": 0, \"createTime\": 1749037800}",
            "{\"id\": 3, \"adventureId\": 303, \"status\": 0, \"createTime\": 1749030000}",
            "\"preLevel\": 15", "\"preLevel\": 10");
        OpenAdventures();
        Assert.DoesNotContain(3, Listed());
        Assert.DoesNotContain(2, Listed());

        // Bosses from user.getFBoss come in new; viewing one clears its mark, and the next fetch
        // keeps it cleared.
        Func<int, GameObject> mark = id => Cells().First(c => c.adinfo.id == id).newIcon.gameObject;
        // Mark is looked up again on each call, since selecting or reopening can rebuild the
        // cells.
        Assert.True(mark(4).activeSelf);
        Select(4);
        Assert.False(mark(4).activeSelf);
        Assert.False(Profile.Instance.GetAdventureById(4).isNew);
        Click("TopRightAnchor/BtnReturn");
        Run(1);
        Click("FunGrp/BtnAdventure");
        Assert.True(RunUntil(() => AnotherActivityUI.instance != null && RpcBase.rpcList.Count == 0));
        Run(1);
        // Two user.getFBoss calls show the reopened hub fetched the bosses again, and entry 4
        // still has its mark off after that second fetch.
        Assert.Equal(2, Count("user.getFBoss"));
        Assert.False(mark(4).activeSelf);
        Assert.True(mark(7).activeSelf);

        // An entry whose time runs out while the hub is open leaves at the next selection.
        Profile.Instance.GetAdventureById(9).createTime -= 7200;
        Select(1);
        Assert.DoesNotContain(9, Listed());
        Assert.Null(Profile.Instance.GetAdventureById(9));
        AssertNoErrors();
    }

    [Fact]
    public void AdventuresStayLockedUntilTheirStageIsPassed()
    {
        ReplyChanged("user.getInfo", "{\"stageId\": 10107, \"star\": 3, \"times\": 1, \"lastTime\": 1748952000, \"pass\": 1}",
            "{\"stageId\": 10107, \"star\": 3, \"times\": 1, \"lastTime\": 1748952000, \"pass\": 0}");
        EnterGame();
        Click("FunGrp/BtnAdventure");
        Run(1);

        Assert.Null(AnotherActivityUI.instance);
        Assert.DoesNotContain("user.getFBoss", Received);
        AssertNoErrors();
    }

    [Fact]
    public void FriendBossHitGoesOutAndStartsTheCooldown()
    {
        OpenAdventures();
        Select(4);
        FriendBossUI boss = Content<FriendBossUI>();
        Assert.Equal("Bryn", boss.friendName.text);
        Assert.Equal("10/10", boss.challengeCountValue.text);

        Tap(boss.btn1);

        HitbossSendBase hit = Sent<HitbossSendBase>("user.hitBoss");
        // The request carries the friend's id, the adventure id and 1 for the first hit button.
        Assert.Equal(new[] { 2001, 4, 1 }, new[] { hit.friendId, hit.adventureId, hit.property });
        Assert.Equal("friendBoss_hitTips1", PopupText());
        // The boss's hp and the item id come from the hitBoss reply and are stored on the
        // adventure itself.
        Assert.Equal(8, Profile.Instance.GetAdventureById(4).bossHp);
        Assert.Equal(100, Profile.Instance.GetAdventureById(4).itemId);
        Assert.Equal("9/10", boss.challengeCountValue.text);
        ClosePopup();

        // The boss rests for CD_BOSS after the player's hit.
        Tap(boss.btn2);
        // The second tap sends nothing: the count of user.hitBoss stays at 1 while the cooldown
        // runs.
        Assert.Equal(1, Count("user.hitBoss"));
        Assert.Equal("friendBoss_warning1", PopupText());
        AssertNoErrors();
    }

    [Fact]
    public void FriendBossNeedsHitsLeftAndTimeLeft()
    {
        // No hit left: the last one was used just now.
        ReplyChanged("user.getInfo", "\"newGuide\": 16,", "\"newGuide\": 16, \"fbossNum\": 0, \"fbossLastModify\": 1749038400,");
        OpenAdventures();
        Select(7);
        FriendBossUI boss = Content<FriendBossUI>();
        Assert.Equal("0/10", boss.challengeCountValue.text);
        Tap(boss.btn1);
        // With fbossNum at 0 the client refuses locally, so no request goes out.
        Assert.Equal(0, Count("user.hitBoss"));
        Assert.Equal("friendBoss_warning2", PopupText());
        ClosePopup();

        // Its time runs out while shown: it says so and leaves.
        Profile.Instance.GetAdventureById(7).createTime -= 14400;
        Run(0.5f);
        Assert.Equal("friendboss_over", PopupText());
        ClosePopup();
        Assert.Null(Profile.Instance.GetAdventureById(7));
        Assert.DoesNotContain(7, Listed());
        AssertNoErrors();
    }

    [Fact]
    public void KilledBossLeavesAndDeadBossesAreReportedOnce()
    {
        // A reply with lefthp 0 and live 0 stands for a killing blow that also earns an award.
        Reply("user.hitBoss", "{\"hithp\": 3, \"lefthp\": 0, \"live\": 0, \"award\": 1}");
        OpenAdventures();
        Select(7);
        Tap(Content<FriendBossUI>().btn3);
        // The popup text holds the slayed key followed by the award key, so both messages end up
        // in one label.
        Assert.Equal("friendBoss_slayedfriendBoss_slayedAward", PopupText());
        Assert.Null(Profile.Instance.GetAdventureById(7));
        ClosePopup();

        // Killed by others meanwhile: selecting it shows the report, closing it removes it.
        Select(1);
        // Setting bossHp to 0 while another entry is selected stands for a kill by other players
        // between two views.
        Profile.Instance.GetAdventureById(4).bossHp = 0;
        Select(4);
        FriendBossReportUI report = UIManager.Get<FriendBossReportUI>();
        Assert.NotNull(report);
        Assert.Equal("friendBoss_reportAward", report.report1.text);
        Click("FriendBossReportUI/BtnClose");
        Run(1);
        Assert.Null(Profile.Instance.GetAdventureById(4));
        Assert.DoesNotContain(4, Listed());
        AssertNoErrors();
    }

    [Fact]
    public void BossTreasureFightGrantsItsAwardAndEndsTheAdventure()
    {
        OpenAdventures();
        int gear = Equips(2004);
        Select(5);
        Assert.Equal(StaticData.Instance.GetStageInfoByID(10101).GetBoss().name, Content<BossTreasureUI>().bossName.text);
        Click("RightArea/BtnChallenge");
        Run(1);
        // The adventure id travels with the fight preparation, and stageStart later sends it
        // beside the stage id.
        Assert.Equal(5, FightPrepareUI.instance.adventureID);
        Click("RightBottomArea/BtnAdventure");
        Assert.True(RunUntil(() => BattleUI.Instance != null));
        Run(2);
        Click("AnchorAutoFight/AutoSkillToggle");
        // The 180 s limit covers an auto battle that runs to the win screen.
        Assert.True(RunUntil(() => ChallengeSuccessUI.instance != null && RpcBase.rpcList.Count == 0, 180));

        StagestartSendBase start = Sent<StagestartSendBase>("user.stageStart");
        Assert.Equal(new[] { 10101, 5 }, new[] { start.stageId, start.adventureId });
        Assert.Contains("user.stageEnd", Received);
        // An adventure's fight costs no energy; its win grants the adventure's award and ends it.
        Assert.Equal(60, Profile.Instance.user.energy);
        Assert.Equal(gear + 1, Equips(2004));
        Assert.Null(Profile.Instance.GetAdventureById(5));
        AssertNoErrors();
    }

    [Fact]
    public void TrainingClaimsTheFreeExpOnceTheWaitIsOver()
    {
        // Entry 13 trains hero 4; its 300 s wait has 20 s left at the server's time.
        ReplyChanged("user.getInfo", "\"userAdventure\": [", "\"userAdventure\": [{\"id\": 13, \"adventureId\": 301, \"createTime\": 1749038120, \"heroId\": 4},");
        OpenAdventures();
        Select(1);
        UserHeroData hero = Profile.Instance.GetHeroById(1);
        int exp = hero.exp;
        Tap(Content<TrainHeroQiyuUI>().btnGet1);

        GetadventureawardSendBase claim = Sent<GetadventureawardSendBase>("user.getAdventureAward");
        // The claim sends the entry id, the hero's heroId (hero 1 carries 101) and cost 0 for the
        // free tier.
        Assert.Equal(new[] { 1, 101, 0 }, new[] { claim.id, claim.heroId, claim.cost });
        Assert.Equal("trainHeroQiyu_Result", PopupText());
        Assert.Equal(exp + 500, hero.exp);
        // Gold stays at 12500 because the free tier charges nothing.
        Assert.Equal(12500, Profile.Instance.user.gold);
        Assert.Null(Profile.Instance.GetAdventureById(1));
        Assert.DoesNotContain(1, Listed());
        ClosePopup();

        // The free claim opens once the wait has run out on the open screen.
        Select(13);
        TrainHeroQiyuUI training = Content<TrainHeroQiyuUI>();
        // The claim button's collider stays off while the wait runs, so the button cannot be
        // pressed.
        Assert.False(training.btnGet1.GetComponent<BoxCollider>().enabled);
        // Entry 13 was created at 1749038120 with a 300 s wait, so it opens at 1749038420; running
        // to one second past that crosses the boundary.
        Run(1749038420 - TimeUtil.GetNowInt() + 1);
        Assert.True(training.btnGet1.GetComponent<BoxCollider>().enabled);
        Tap(training.btnGet1);
        Assert.Equal(13, Sent<GetadventureawardSendBase>("user.getAdventureAward").id);
        AssertNoErrors();
    }

    [Fact]
    public void TrainingTiersChargeTheirPriceAndAHeroAtMaxLevelIsRefused()
    {
        // Cash 5 is short of the 4x tier's 6 (0.012 x 500); entry 12 trains hero 3, at max level.
        ReplyChanged("user.getInfo", "\"cash\": 320,", "\"cash\": 5,",
            "{\"id\": 3, \"heroId\": 103, \"level\": 15, \"exp\": 10500}", "{\"id\": 3, \"heroId\": 103, \"level\": 60, \"exp\": 10500}",
            "\"userAdventure\": [", "\"userAdventure\": [{\"id\": 12, \"adventureId\": 301, \"createTime\": 1749037800, \"heroId\": 3},");
        OpenAdventures();
        Select(1);
        TrainHeroQiyuUI training = Content<TrainHeroQiyuUI>();
        Assert.Equal(new[] { "400", "6" }, new[] { training.real_Cost1.text, training.real_Cost2.text });
        UserHeroData hero = Profile.Instance.GetHeroById(1);
        int exp = hero.exp;

        // The third button is the 4x tier, whose price of 6 is above the cash of 5, so the client
        // refuses without a request.
        Tap(training.btnGet3);
        Assert.Equal(0, Count("user.getAdventureAward"));
        Assert.Equal("storeShortDiamond", PopupText());
        Click("PopUpUI/BtnClose");
        Run(0.5f);

        Tap(training.btnGet2);
        // Cost 1 names the second tier, which charges 400 gold: 12500 - 400 = 12100, and its exp
        // is twice the 500 of the free tier.
        Assert.Equal(1, Sent<GetadventureawardSendBase>("user.getAdventureAward").cost);
        Assert.Equal(12100, Profile.Instance.user.gold);
        Assert.Equal(exp + 1000, hero.exp);
        ClosePopup();

        Select(12);
        Tap(Content<TrainHeroQiyuUI>().btnGet1);
        // The count stays at 1 because the hero at max level is refused before any request; the
        // entry is still removed.
        Assert.Equal(1, Count("user.getAdventureAward"));
        Assert.Equal("trainHeroQiyu_maxLevel", PopupText());
        ClosePopup();
        Assert.Null(Profile.Instance.GetAdventureById(12));
        AssertNoErrors();
    }

    [Fact]
    public void InstantExpLiftsTheHeroToItsTargetLevel()
    {
        OpenAdventures();
        Select(2);
        Tap(Content<GetEXPInstantUI>().btnGet);

        GetadventureawardSendBase claim = Sent<GetadventureawardSendBase>("user.getAdventureAward");
        Assert.Equal(new[] { 2, 104 }, new[] { claim.id, claim.heroId });
        UserHeroData hero = Profile.Instance.GetHeroById(4);
        Assert.Equal(15, hero.level);
        // The hero's exp is set to exactly the table's exp for level 15, the target level.
        Assert.Equal(StaticData.Instance.LevelInfoDataDictionary[15].exp, hero.exp);
        Assert.Equal("getEXPInstant_over", PopupText());
        Assert.Null(Profile.Instance.GetAdventureById(2));
        AssertNoErrors();
    }

    [Fact]
    public void TimedGoalReachedInTimeIsClaimed()
    {
        OpenAdventures();
        int gear = Equips(2005);
        Select(10);
        Tap(Content<GodBlessHardworkerUI>().btnGetAward);

        Assert.Equal(10, Sent<GetadventureawardSendBase>("user.getAdventureAward").id);
        Assert.Equal(gear + 1, Equips(2005));
        // After the claim the popup's bottom label carries the claimed-tip text.
        Assert.Equal("godBlessHardWorker_btnTip3", UIManager.Get<PopUpUI>().bottomLabel.text);
        Assert.Null(Profile.Instance.GetAdventureById(10));
        AssertNoErrors();
    }

    [Fact]
    public void TimedGoalIsClaimedOnlyWhenReachedAndInTime()
    {
        // Goal 13 wants a Sage, whom the player lacks.
        ReplyChanged("user.getInfo", "\"userAdventure\": [", "\"userAdventure\": [{\"id\": 13, \"adventureId\": 310, \"createTime\": 1749037800, \"needId\": 112, \"itemType\": 2, \"itemId\": 2005, \"itemNum\": 1},");
        OpenAdventures();
        Select(13);
        // With the goal not reached the claim button is hidden, not just disabled.
        Assert.False(Content<GodBlessHardworkerUI>().btnGetAward.gameObject.activeSelf);
        Assert.Equal("godBlessHardWorker_tips1", Content<GodBlessHardworkerUI>().status.text);

        // Reached, but its time is up by the time of the tap.
        Select(10);
        GodBlessHardworkerUI goal = Content<GodBlessHardworkerUI>();
        // The panel is built before the expiry, so the tap itself has to check the time again.
        Profile.Instance.GetAdventureById(10).createTime -= 7200;
        Tap(goal.btnGetAward);
        Assert.Equal(0, Count("user.getAdventureAward"));
        Assert.Equal("godBlessHardWorker_btnTip2", PopupText());
        AssertNoErrors();
    }

    [Fact]
    public void BargainGoodsAreBoughtForTheAdventure()
    {
        OpenAdventures();
        Select(3);
        BargainGoodsUI bargain = Content<BargainGoodsUI>();
        // The real cost is what is charged; the discount cost is the price shown beside it.
        Assert.Equal(new[] { "800", "1000" }, new[] { bargain.real_Cost.text, bargain.discount_Cost.text });
        Tap(bargain.buybutton);

        BuyitemSendBase buy = Sent<BuyitemSendBase>("user.buyItem");
        Assert.Equal(new[] { 8001, 1, 3 }, new[] { buy.goodsId, buy.number, buy.adventureId });
        // 12500 - 800 = 11700, the real cost, and the entry is consumed by the purchase.
        Assert.Equal(11700, Profile.Instance.user.gold);
        Assert.Null(Profile.Instance.GetAdventureById(3));
        AssertNoErrors();
    }

    [Fact]
    public void BargainGoodsNeedTheirPrice()
    {
        ReplyChanged("user.getInfo", "\"gold\": 12500,", "\"gold\": 700,");
        OpenAdventures();
        Select(3);
        Tap(Content<BargainGoodsUI>().buybutton);

        Assert.Equal(0, Count("user.buyItem"));
        Assert.Equal("storeShortGold", PopupText());
        // Short of gold, nothing is charged and the entry stays available.
        Assert.Equal(700, Profile.Instance.user.gold);
        Assert.NotNull(Profile.Instance.GetAdventureById(3));
        AssertNoErrors();
    }

    [Fact]
    public void FreeRecruitTakesTheHeroForNothing()
    {
        OpenAdventures();
        Select(9);
        Assert.Equal("trainHeroQiyu_title1", AnotherActivityUI.instance.titleName.text);
        Tap(Content<FreeRecruitUI>().btnGet1);

        BuyitemSendBase buy = Sent<BuyitemSendBase>("user.buyItem");
        Assert.Equal(new[] { 8002, 9 }, new[] { buy.goodsId, buy.adventureId });
        // The free recruit goes through user.buyItem like the bargain, with the adventure id
        // attached and no gold taken.
        Assert.Equal(12500, Profile.Instance.user.gold);
        Assert.Null(Profile.Instance.GetAdventureById(9));
        AssertNoErrors();
    }

    [Fact]
    public void SkillChestOnlyShowsTheNoChargeNotice()
    {
        OpenAdventures();
        Select(-1);
        int items = Profile.Instance.userItem.Count;
        Tap(Content<SkillChestUI>().btnGet);

        Assert.Equal("storeNoCharge", PopupText());
        // The skill chest only shows a notice: no user.recharge request, no new items, and its
        // entry stays listed.
        Assert.Equal(0, Count("user.recharge"));
        Assert.Equal(items, Profile.Instance.userItem.Count);
        Assert.Contains(-1, Listed());
        AssertNoErrors();
    }
}
