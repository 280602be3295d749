/*
 * Drives the daily activities screens end to end through the GameTest helpers. Each test first
 * sets server replies with Reply, or with ReplyChanged, which rewrites parts of the user.getInfo
 * reply. It then enters the game, clicks UI paths and advances the game with Run or RunUntil.
 * Finally it checks labels, sent requests and Profile state. OpenHub and OpenCard build on
 * EnterGame so a test can start at the hub or inside one activity, and StartFight takes an opened
 * activity through fight preparation into an auto battle. Every test ends with AssertNoErrors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The daily activities hub and its arena, world boss, tower and blood battle, from the
/// home screen's activity button through their fights on the battle core (auto battle), results,
/// awards and shops; then the rules they rest on: locks, rank refetch, arena energy and cost, the
/// result period, the boss times limit, tower entry and floors, and the blood run's end.
/// </summary>
public class DailyTests : GameTest
{
    /// <summary>
    /// resultStart and resultEnd are static on TimeUtil, so the window set in
    /// ResultPeriodBlocksArenaBossAndTower would stay in force for later tests unless it is zeroed
    /// here, before the base cleanup.
    /// </summary>
    public override void Dispose()
    {
        TimeUtil.resultStart = TimeUtil.resultEnd = 0;
        base.Dispose();
    }

    /// <summary>
    /// Enters the game and opens the hub from the home screen, with Run(1) letting the hub build
    /// its cards before a test reads them.
    /// </summary>
    static void OpenHub()
    {
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
    }

    /// <summary>
    /// card is the hub's child path for one activity (Arenas, GlobalBOSS, DragonSlayTower or
    /// BloodyBattle). Its challenge button opens that activity's screen unless a lock or the result
    /// period keeps the hub on top, as later tests check.
    /// </summary>
    static void OpenCard(string card)
    {
        OpenHub();
        Click(card + "/BtnChallenge");
        Run(1);
    }

    /// <summary>
    /// From the activity screen's OK through FightPrepareUI's start (and BuffUI's start where the
    /// mode picks buffs) until the battle runs, then auto battle.
    /// </summary>
    static void StartFight(string ok, bool buffs)
    {
        Click(ok);
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        // Here buffs is true for the blood battle and false for the world boss, whose prepare
        // screen goes straight into the fight.
        if (buffs)
        {
            Click("BuffUI/Btn1");
        }
        // RunUntil's result is asserted, so a fight that never comes up fails here instead of
        // clicking a missing BattleUI.
        Assert.True(RunUntil(() => FightMain.Instance != null && BattleUI.Instance != null));
        Run(1);
        // Turning auto skills on lets the battle finish without further input; callers then wait
        // for its end with a RunUntil limit of 120.
        Click("AnchorAutoFight/AutoSkillToggle");
    }

    [Fact]
    public void HubShowsTheActivitiesAndJoinsTheBloodBattle()
    {
        // The arena rank is 2 hours old (refetched), boss and tower ranks 1 minute (kept); the
        // player has never joined the blood battle.
        ReplyChanged("user.getInfo", "\"rankModify\": 1749038340, \"join\": 1},\n \"userTower\"", "\"rankModify\": 1749031200, \"join\": 1},\n \"userTower\"",
               "\"status\": 0, \"lastModify\": 1749034800}", "\"status\": 0, \"lastModify\": 0}");
        // This is the reply to the arena refetch, and the card shows its values: score 1300, and
        // percent 0.2 shown as ( 20% ).
        Reply("user.getUserArena", "{\"userArena\": {\"score\": 1300, \"energy\": 5, \"lastModify\": 1749034800, \"rank\": 90, \"percent\": 0.2, \"rankModify\": 1749038400}}");
        OpenHub();

        Assert.Equal("daily_scoreLabel1300", Label("Arenas/Score"));
        Assert.Equal("( 20% )", Label("Arenas/Rank/RankPerent"));
        Assert.Equal("6", Label("Arenas/Count/CountLabel"));
        Assert.Equal("daily_scoreLabel5000", Label("GlobalBOSS/Score"));
        Assert.Equal("4", Label("GlobalBOSS/Count/CountLabel"));
        Assert.Equal("Dragon", Label("GlobalBOSS/TargetName"));
        Assert.Equal("daily_rank50", Label("DragonSlayTower/Rank/RankValue"));
        Assert.Null(Find("DragonSlayTower/TowerTimeText"));
        // While a climb runs the tower card counts its time down.
        Profile.Instance.userTower.updateTime = TimeUtil.GetNowInt() - 100;
        Engine.Frame();
        // With updateTime 100 seconds in the past, the countdown shown falls within its 58th
        // minute.
        Assert.StartsWith("00:58:", Label("DragonSlayTower/TowerTimeText"));
        // Only the arena data was fetched again, because only its rankModify was moved back. The
        // boss and tower ranks stayed recent and were kept.
        Assert.Contains("user.getUserArena", Received);
        Assert.DoesNotContain("user.getUserBoss", Received);
        Assert.DoesNotContain("user.getUserTower", Received);

        // The blood battle's lastModify of zero counts as never joined. The challenge button
        // therefore sends user.JoinBlood before BloodUI opens, and the join stamps lastModify with
        // today.
        Click("BloodyBattle/BtnChallenge");
        Assert.True(RunUntil(() => BloodUI.instance != null));
        Assert.Equal("user.JoinBlood", Received.Last());
        Assert.True(TimeUtil.IsSameDay(Profile.Instance.userBlood.lastModify));
        AssertNoErrors();
    }

    [Fact]
    public void ArenaFightCountsAndShowsTheResult()
    {
        // The arena data is older than this hour, so the screen shows it fetched anew.
        ReplyChanged("user.getInfo", "{\"score\": 1200", "{\"score\": 1000");
        OpenCard("Arenas");
        Assert.Equal("1200tower_point_mark", Label("ArenaUI/BossInfo/Num1"));
        Assert.Equal("6/20", Label("ArenaUI/BossInfo/Num4"));
        Assert.Equal("Ayla", Label("ArenaUI/ListTable/PlayerList/Grid/Cell1/PlayerName"));
        Click("ArenaUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        // Picking the second buff of the first hero sets its extraBuff to 2. The enemy request
        // later sends that value as the first field of heroBuffs, 2_0_0.
        Click("BuffUI/PlayerList/ListRender1/buffs/Buff2");
        Assert.Equal(2, Profile.Instance.GetCurFormation(BattleMode.ARENA).GetHeros(true)[0].extraBuff);
        Click("BuffUI/Btn1");
        Assert.True(RunUntil(() => BattleUI.Instance != null));
        Run(1);
        Click("AnchorAutoFight/AutoSkillToggle");

        // Sent decodes the body of the named request. A cost of 0 marks a challenge paid with
        // energy; the cash path in ArenaChallengeTakesEnergyElseCash sends 1.
        ArenaenemySendBase enemy = Sent<ArenaenemySendBase>("user.arenaEnemy");
        Assert.Equal("2_0_0", enemy.heroBuffs);
        Assert.Equal(0, enemy.cost);
        Assert.Equal(3002, Profile.Instance.arenaEnemyId);
        Assert.Equal(3, FightMain.Instance.enemyGroup.children.Count);
        Assert.True(RunUntil(() => ArenaResultUI.instance != null, 120));
        UserArenaData arena = Profile.Instance.userArena;
        // Num4 showed energy 6 before the fight, and the fight used one, leaving 5.
        Assert.Equal(5, arena.energy);
        Assert.Equal(3, arena.times);
        // Auto battle does not fix the outcome, so the win flag sent with user.arena and the added
        // score shown are compared with the stored result rather than with fixed values.
        Assert.Equal(arena.isWin ? 1 : 0, Sent<ArenaSendBase>("user.arena").win);
        Assert.Equal("+" + arena.addScore, Label("ArenaResultUI/Box/Text1"));
        Run(1);
        Click("ArenaResultUI/Box/Btn2");

        Assert.True(RunUntil(() => UIManager.GetLastPanel() is ArenaUI && FightMain.Instance == null));
        Run(1);
        // Num3 shows the updated times of 3 once the arena screen is back.
        Assert.Equal("3tower_time_mark", Label("ArenaUI/BossInfo/Num3"));
        Assert.Equal(arena.score + "tower_point_mark", Label("ArenaUI/BossInfo/Num1"));
        AssertNoErrors();
    }

    [Fact]
    public void BossFightReportsItsDamage()
    {
        OpenCard("GlobalBOSS");
        // The card shows the fights left out of five. The fixture's getInfo has times 1, so 5 - 1
        // = 4, and after one fight it reads 3/5.
        Assert.Equal("4/5", Label("BossUI/BossInfo/Num5"));
        StartFight("BossUI/BtnOK", false);
        // curBoss may be null at this point; when it is set it must be the world boss.
        Assert.True(FightMain.Instance.curBoss == null || FightMain.Instance.curBoss.data.isWorldBoss);

        Assert.True(RunUntil(() => Find("BossResultUI") != null, 120));
        BossbattleSendBase report = Sent<BossbattleSendBase>("user.bossBattle");
        Assert.True(report.hit > 0);
        Assert.Equal(0, report.forceout);
        Assert.Equal(report.hit.ToString(), Label("BossResultUI/Box/Text1"));
        // Text3 is the running total: the 5000 already shown on the hub card plus this fight's
        // hit.
        Assert.Equal((5000 + report.hit).ToString(), Label("BossResultUI/Box/Text3"));
        Run(1);
        Click("BossResultUI/Box/Btn2");

        Assert.True(RunUntil(() => UIManager.GetLastPanel() is BossUI && FightMain.Instance == null));
        Run(1);
        Assert.Equal("3/5", Label("BossUI/BossInfo/Num5"));
        Assert.Equal("31", Label("BossUI/BossInfo/Num4"));
        AssertNoErrors();
    }

    [Fact]
    public void TowerClimbClearsAFloorAndSumsItUp()
    {
        OpenCard("DragonSlayTower");
        Click("TowerUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        // Entering with no floor picked starts at floor 1, as the choseLevel sent with
        // user.chooseLevel shows.
        Click("TowerSelectedLayerUI/Box/BtnEnter");
        Assert.True(RunUntil(() => BattleUI.Instance != null));
        Assert.Equal(1, Sent<ChooselevelSendBase>("user.chooseLevel").choseLevel);
        // user.towerStart is the last request by the time the battle UI is up, sent after
        // user.chooseLevel.
        Assert.Equal("user.towerStart", Received.Last());
        Run(1);
        Click("AnchorAutoFight/AutoSkillToggle");

        Assert.True(RunUntil(() => Find("TowerResultUI") != null && Received.Contains("user.towerEnd"), 120));
        int score = Sent<TowerendSendBase>("user.towerEnd").score;
        Assert.True(score > 0);
        Assert.Equal("1", Label("TowerResultUI/main/Title1"));
        Assert.Equal(score.ToString(), Label("TowerResultUI/main/Num2"));
        Assert.True(RunUntil(() => UIManager.GetLastPanel() is TowerUI && FightMain.Instance == null));
        UserTowerData tower = Profile.Instance.userTower;
        // Clearing floor 1 moves curTowerLevel to 2 and adds the fight's score to the 300 held
        // before.
        Assert.Equal(2, tower.curTowerLevel);
        Assert.Equal(300 + score, tower.score);
        // The award entry joins with | the floor (1, matching Title1), the score sent with
        // towerEnd and two award parts.
        Assert.Equal(new[] { "1|" + score + "|100_1_500|100_2_5" }, tower.GetAwardList());
        Assert.Equal("2tower_level_mark", Label("TowerUI/BossInfo/Num1"));

        // Once the climb's time is over the tower screen sums the cleared floors up.
        tower.updateTime -= UserTowerDataBase.TIME_OVER;
        Assert.True(RunUntil(() => Find("TowerTotalAwardListUI") != null));
        Run(1);
        // The summary's render carries the same award entry string that GetAwardList returned
        // above.
        Assert.Equal("1|" + score + "|100_1_500|100_2_5", Find("TowerTotalAwardListUI").GetComponentInChildren<TowerTotalAwardListRender>().data);
        AssertNoErrors();
    }

    [Fact]
    public void BloodRunEndsWithTheChestPick()
    {
        OpenCard("BloodyBattle");
        // The run stands at 11 wins, so one more won fight reaches the twelve that end it.
        Assert.Equal("11", Label("BloodUI/BattleResult/TextWinNum"));
        // An enemy row must be picked before BtnOK; without one,
        // BloodRunEndsAtTwelveWinsOrThreeLosses gets the blood_tip3 popup.
        Click("ListRenders/ListRender1");
        StartFight("BloodUI/BtnOK", true);
        Assert.Equal(3001, Sent<BloodstartSendBase>("user.bloodStart").enemyId);

        // The twelfth win ends the run: BloodUI opens again with the box and its three bags.
        Assert.True(RunUntil(() => FightMain.Instance == null && BloodUI.instance != null && BloodUI.instance.award2 != null, 120));
        UserBloodData blood = Profile.Instance.userBlood;
        Assert.Equal(12, blood.win);
        // award 1 marks a chest waiting to be picked; after the pick below it becomes 2.
        Assert.Equal(1, blood.award);
        Assert.Equal(1, Sent<BloodendSendBase>("user.bloodEnd").ret);
        // The end reply replaces the enemy list, whose first enemy is now 3004.
        Assert.Equal(3004, Profile.Instance.userEnemyInfo[0].id);
        // Run(3) gives the chest and its bags time to show before award2 is clicked.
        Run(3);
        UICamera.Click(BloodUI.instance.award2);

        Assert.True(RunUntil(() => blood.award == 2, 20));
        Assert.Equal(21, Sent<GetbloodawardSendBase>("user.getBloodAward").id);
        Assert.Equal(14500, Profile.Instance.user.gold);
        Run(3);
        Assert.Equal("blood_show2", Label("BloodUI/TextFinish"));
        AssertNoErrors();
    }

    [Fact]
    public void HelpsAwardsAndShops()
    {
        // firstJoin 0 makes each activity open its help screen first, and the 400 medals prepare
        // the arena shop purchase below.
        ReplyChanged("user.getInfo", "\"firstJoin\": 15", "\"firstJoin\": 0", "\"medal\": 40", "\"medal\": 400");
        OpenCard("Arenas");
        Click("ArenaHelpUI/BtnClose");
        Run(1);
        Click("ArenaUI/BtnAwardTake");
        Run(1);
        Click("ArenaTakeAwardUI/BtnTake");
        Run(1);
        // Taking the arena award clears lastAward and adds 100 medals: 400 + 100 = 500.
        Assert.Equal(0, Profile.Instance.userArena.lastAward);
        Assert.Equal(500, Profile.Instance.user.medal);
        Click("GetAwardsUI/BtnClose");
        Run(1);
        Click("ArenaUI/BtnExchange");
        Run(1);
        Click("GoodsList/Grid/Cell0(default)/BtnBuy");
        Run(1);
        Assert.Equal(7001, Sent<BuyitemSendBase>("user.buyItem").goodsId);
        // The shop item costs 100 medals, taking them from 500 to 400.
        Assert.Equal(400, Profile.Instance.user.medal);
        // Closing the shop and the arena screen returns to the hub, where the next card is opened.
        UIManager.CloseBack(2);
        Run(1);

        Click("GlobalBOSS/BtnChallenge");
        Run(1);
        Click("BossHelpUI/BtnClose");
        Run(1);
        Click("BossUI/BtnAwardTake");
        Run(1);
        Click("BossTakeAwardUI/BtnTake");
        Run(1);
        Assert.Equal(130, Profile.Instance.user.badge);
        UIManager.CloseBack(2);
        Run(1);

        Click("DragonSlayTower/BtnChallenge");
        Run(1);
        Click("TowerHelpUI/BtnClose");
        Run(1);
        Click("TowerUI/BtnAwardTake");
        Run(1);
        Click("TowerTakeAwardUI/BtnTake");
        Run(1);
        Assert.Equal(0, Profile.Instance.userTower.lastAward);
        UIManager.CloseBack(2);
        Run(1);

        Click("BloodyBattle/BtnChallenge");
        Run(1);
        Click("BloodHelpUI/BtnClose");
        Run(1);
        // Each help screen sends user.isPop with its activity's type. The order 2, 3, 1, 4 follows
        // the order the screens were opened: arena, boss, tower, blood battle.
        Assert.Equal(new[] { 2, 3, 1, 4 }, SentAll<IspopSendBase>("user.isPop").Select(p => p.type));
        // firstJoin is back at 15 once all four help screens were shown.
        Assert.Equal(15, Profile.Instance.user.firstJoin);
        Assert.Contains("user.arenaAward", Received);
        Assert.Contains("user.bossAward", Received);
        Assert.Contains("user.towerAward", Received);
        AssertNoErrors();
    }

    [Fact]
    public void LockedCardsWarnInsteadOfOpening()
    {
        // Stages up to 10104 passed: the world boss and blood battle are open, arena and tower not.
        ReplyChanged("user.getInfo", "{\"stageId\": 10105, \"star\": 3, \"times\": 1, \"lastTime\": 1748952000, \"pass\": 1}", "{\"stageId\": 10105, \"star\": 0, \"times\": 0, \"lastTime\": 0, \"pass\": 0}",
               "{\"stageId\": 10106, \"star\": 3, \"times\": 1, \"lastTime\": 1748952000, \"pass\": 1}", "{\"stageId\": 10106, \"star\": 0, \"times\": 0, \"lastTime\": 0, \"pass\": 0}");
        OpenHub();

        // A locked card shows LockSp and hides its count; the world boss card stays unlocked.
        Assert.NotNull(Find("Arenas/LockSp"));
        Assert.Null(Find("Arenas/Count"));
        Assert.NotNull(Find("DragonSlayTower/LockSp"));
        Assert.Null(Find("GlobalBOSS/LockSp"));
        Click("Arenas/BtnChallenge");
        Run(1);
        Assert.IsType<DailyActivityUI>(UIManager.GetLastPanel());
        // The arena is locked, so the hub stays on top and the tips show the arena's subsystem
        // warning.
        Assert.Equal(Profile.Instance.subSystemWarning(SubSystem.Arena), TipsManager.instance.adventureDesc.text);
        Click("GlobalBOSS/BtnChallenge");
        Run(1);
        Assert.IsType<BossUI>(UIManager.GetLastPanel());
        AssertNoErrors();
    }

    [Fact]
    public void ArenaChallengeTakesEnergyElseCash()
    {
        // Past 20 paid challenges the price doubles every 10, up to 50.
        UserArenaData costs = new UserArenaData();
        // Worked through: a new record with costNum 0 costs 2, and costNum 25 costs 4. At costNum
        // 60 the doubling would pass 50, so the cap of 50 applies.
        Assert.Equal(2, costs.GetChallengCost());
        costs.costNum = 25;
        Assert.Equal(4, costs.GetChallengCost());
        costs.costNum = 60;
        Assert.Equal(50, costs.GetChallengCost());

        ReplyChanged("user.getInfo", "\"energy\": 5, \"lastModify\": 1749034800", "\"energy\": 0, \"costNum\": 25, \"lastModify\": 1749038400");
        Reply("user.getUserArena", "{\"userArena\": {\"energy\": 0, \"costNum\": 25, \"lastModify\": 1749038400, \"rankModify\": 1749038400}}");
        OpenCard("Arenas");
        Assert.Equal("0/20", Label("ArenaUI/BossInfo/Num4"));

        // 3 diamonds are below the price of 4 at costNum 25, so the store-short popup comes up
        // before any fight.
        Profile.Instance.user.cash = 3;
        Click("ArenaUI/BtnOK");
        Run(1);
        Assert.Equal("storeShortDiamond", PopupText());
        Click("PopUpUI/BtnClose");
        Run(1);

        // With enough cash, the no-energy popup offers a paid challenge, and its OK leads on to
        // fight preparation.
        Profile.Instance.user.cash = 320;
        Click("ArenaUI/BtnOK");
        Run(1);
        Assert.Equal("noArenaTimeText", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.IsType<FightPrepareUI>(UIManager.GetLastPanel());
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Click("BuffUI/Btn1");
        Assert.True(RunUntil(() => FightMain.Instance != null));
        // cost 1 marks the challenge as paid. Cash falls by the price of 4 (320 to 316), costNum
        // counts the purchase (25 to 26) and energy stays at 0.
        Assert.Equal(1, Sent<ArenaenemySendBase>("user.arenaEnemy").cost);
        Assert.Equal(316, Profile.Instance.user.cash);
        Assert.Equal(26, Profile.Instance.userArena.costNum);
        Assert.Equal(0, Profile.Instance.userArena.energy);
        AssertNoErrors();
    }

    [Fact]
    public void ResultPeriodBlocksArenaBossAndTower()
    {
        OpenCard("Arenas");
        // resultStart and resultEnd are compared in seconds since midnight of the game's current
        // time. This window began a minute ago and runs one more hour.
        int now = (int)TimeUtil.GetNow().TimeOfDay.TotalSeconds;
        TimeUtil.resultStart = now - 60;
        TimeUtil.resultEnd = now + 3600;

        // Inside the arena every button answers with the popup, whose OK leaves for the hub.
        Click("ArenaUI/BtnAwardView");
        Run(1);
        Assert.Equal("daily_cantEnter_time", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.IsType<DailyActivityUI>(UIManager.GetLastPanel());

        // The arena, boss and tower cards are each refused with the same text, while the blood
        // battle below still opens.
        foreach (string card in new[] { "Arenas", "GlobalBOSS", "DragonSlayTower" })
        {
            Click(card + "/BtnChallenge");
            Run(1);
            Assert.IsType<DailyActivityUI>(UIManager.GetLastPanel());
            Assert.Equal("daily_cantEnter_time", TipsManager.instance.adventureDesc.text);
        }
        Click("BloodyBattle/BtnChallenge");
        Run(1);
        Assert.IsType<BloodUI>(UIManager.GetLastPanel());
        AssertNoErrors();
    }

    [Fact]
    public void BossFightsStopAtFiveTimesADay()
    {
        ReplyChanged("user.getInfo", "\"userBoss\": {\"times\": 1", "\"userBoss\": {\"times\": 5");
        Reply("user.getUserBoss", "{\"userBoss\": {\"times\": 5, \"lastModify\": 1749034800, \"rankModify\": 1749038400}, \"boss\": {\"stageId\": 90101, \"hpPercent\": 80.0}}");
        OpenCard("GlobalBOSS");

        // The reply's times of 5 leaves 5 - 5 = 0 fights, so BtnOK shows the popup and no fight
        // preparation opens.
        Assert.Equal("0/5", Label("BossUI/BossInfo/Num5"));
        Click("BossUI/BtnOK");
        Run(1);
        Assert.Equal("noBossTimeText", PopupText());
        Assert.DoesNotContain(UIManager.UIBaseList, ui => ui is FightPrepareUI);
        // The times count for the day of lastModify only.
        Profile.Instance.userBoss.lastModify -= 86400;
        Assert.Equal(UserBossDataBase.MAX_TIMES, Profile.Instance.userBoss.GetLeftTimes());
        AssertNoErrors();
    }

    [Fact]
    public void TowerEntersOncePerDayOrWhileAClimbRuns()
    {
        OpenCard("DragonSlayTower");
        UserTowerData tower = Profile.Instance.userTower;

        // A climb started today whose time is over: no entry.
        tower.updateTime = TimeUtil.GetNowInt() - UserTowerDataBase.TIME_OVER - 10;
        // The stamp has to stay on the current day, since the case under test is a climb started
        // today whose time is over.
        Assert.True(TimeUtil.IsSameDay(tower.updateTime));
        Click("TowerUI/BtnOK");
        Run(1);
        Assert.Equal("noTowerTimeText", PopupText());
        Assert.DoesNotContain(UIManager.UIBaseList, ui => ui is FightPrepareUI);
        Click("PopUpUI/BtnClose");
        Run(1);

        // A climb in progress goes on at its floor without the floor list.
        tower.curTowerLevel = 3;
        tower.updateTime = TimeUtil.GetNowInt() - 100;
        Click("TowerUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Assert.True(RunUntil(() => FightMain.Instance != null));
        // The fight resumes at floor 3, and no user.towerStart is sent for a climb already
        // running.
        Assert.Equal(3, FightMain.Instance.towerInfo.curTowerLevel);
        Assert.DoesNotContain("user.towerStart", Received);
        AssertNoErrors();
    }

    [Fact]
    public void TowerStartsAtAFloorReached()
    {
        OpenCard("DragonSlayTower");
        Click("TowerUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(1);

        // maxTowerLevel 12: floors up to 12 can be picked, 13 and above are locked.
        Assert.IsType<TowerSelectedLayerUI>(UIManager.GetLastPanel());
        // Cells count down from the top, so the cell number plus the floor makes 100. Cell088 is
        // floor 12, Cell087 is floor 13 (locked) and Cell095 is floor 5.
        Assert.NotNull(Find("LayerList/Grid/Cell088/IconBtn"));
        Assert.Null(Find("LayerList/Grid/Cell087/IconBtn"));
        Assert.NotNull(Find("LayerList/Grid/Cell087/IconUp"));
        Click("LayerList/Grid/Cell095/IconBtn");
        Click("TowerSelectedLayerUI/Box/BtnEnter");
        Assert.True(RunUntil(() => Received.Contains("user.towerStart")));
        // The picked floor 5 is sent both in user.chooseLevel and in user.towerStart.
        Assert.Equal(5, Sent<ChooselevelSendBase>("user.chooseLevel").choseLevel);
        Assert.Equal(5, Sent<TowerstartSendBase>("user.towerStart").towerLevel);
        AssertNoErrors();
    }

    [Fact]
    public void BloodRunEndsAtTwelveWinsOrThreeLosses()
    {
        OpenCard("BloodyBattle");
        UserBloodData blood = Profile.Instance.userBlood;

        // No enemy picked: no fight.
        Click("BloodUI/BtnOK");
        Run(1);
        Assert.Equal("blood_tip3", PopupText());

        // Each new RpcBloodend applies an end result to userBlood directly. A loss takes the
        // fixture's losses to 3 and sets award 1, and a win after lose is set to 1 takes wins from
        // 11 to 12.
        new RpcBloodend(false);
        Assert.Equal(3, blood.lose);
        Assert.Equal(1, blood.award);
        blood.lose = 1;
        blood.award = 0;
        new RpcBloodend(true);
        Assert.Equal(12, blood.win);
        Assert.Equal(1, blood.award);
        blood.win = 4;
        blood.award = 0;
        // With 4 wins and 1 loss, one win and one loss leave 5 wins and 2 losses, so the run goes
        // on without a chest.
        new RpcBloodend(true);
        new RpcBloodend(false);
        Assert.Equal(0, blood.award);
        RpcBloodend.instance = null;

        // A run whose chest is taken is done for the day.
        blood.award = 2;
        Assert.Equal((int)UserBloodData.Enable.NO, blood.GetEnables());
        UIManager.CloseBack(2);
        Run(1);
        Click("BloodyBattle/BtnChallenge");
        Run(1);
        Assert.Equal("blood_show2", Label("BloodUI/TextFinish"));
        // A finished run hides the enemy list, and BtnOK only repeats the finish text as a popup.
        Assert.Null(Find("BloodUI/PlayerList/ListRenders"));
        Click("BloodUI/BtnOK");
        Run(1);
        Assert.Equal("blood_show2", PopupText());
        AssertNoErrors();
    }
}
