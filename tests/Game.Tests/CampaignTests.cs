using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The campaign and the battle. A stage from the chapter list with a helper friend, the
/// sweep, buying and claiming energy, the real-time battle (skills, rage, pause), the limited-time
/// dungeons and the guided first battle of a new player; then the stage, sweep and energy rules
/// and the battle's damage, buffs, stars and time limit, taps on the field and the formation's buffs.
/// </summary>
public class CampaignTests : GameTest
{
    static UserData User
    {
        get { return Profile.Instance.user; }
    }

    /// <summary>
    /// From the home screen: the chapter list, a chapter tab (null keeps the selected one) and the
    /// challenge button of a stage row, which opens FightPrepareUI.
    /// </summary>
    static void PrepareStage(string chapterTab, int row)
    {
        Click("BtnAdvance");
        Run(1);
        if (chapterTab != null)
        {
            Click("TabList/Grid/" + chapterTab);
            Run(1);
        }
        Click("ContentList/Grid/" + (row == 0 ? "Cell0(default)" : "Cell" + row) + "/BtnChallenge");
        Run(1);
    }

    /// <summary>
    /// From FightPrepareUI: the challenge, the first friend as helper, into the battle.
    /// </summary>
    static FightMain StartWithHelper()
    {
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Click("FriendList/Grid/Cell0(default)/BtnOk");
        Run(0.5f);
        Click("FriendsListUI/BtnChallenge");
        Assert.True(RunUntil(() => FightMain.Instance != null && BattleUI.Instance != null && !FightMain.Instance.isStop));
        Run(0.5f);
        return FightMain.Instance;
    }

    /// <summary>
    /// Turns auto battle on and runs until the chest screen of the won stage waits for a pick.
    /// </summary>
    static void AutoWin()
    {
        Click("AutoSkillToggle");
        Assert.True(RunUntil(() => BattleChestGet.instance != null && BattleChestGet.instance.waitingForClick, 120));
        Run(0.5f);
    }

    [Fact]
    public void StageWithHelperIsWonAndUnlocksTheNext()
    {
        EnterGame();
        StageInfoData next = StaticData.Instance.StageInfoDataDictionary[10203];
        Assert.False(next.IsUnlock());
        PrepareStage(null, 1);
        Assert.Equal(StaticData.Instance.StageInfoDataDictionary[10202], FightPrepareUI.stageData);
        UserFriendData helper = Profile.Instance.userFriendData.Find(f => f.name == "Cato");
        // Helpers resting two seconds more are offered once the rest ends.
        foreach (UserFriendData friend in Profile.Instance.userFriendData)
            friend.useTime = TimeUtil.GetNowInt() - UserFriendDataBase.USE_INTERVAL + 2;
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Assert.Null(Find("FriendList/Grid/Cell0(default)/BtnOk"));
        TimeUtil.SetServiceTime(TimeUtil.GetNowInt() + 2);
        Run(0.5f);
        Click("FriendList/Grid/Cell0(default)/BtnOk");
        Run(0.5f);
        Click("FriendsListUI/BtnChallenge");
        Assert.True(RunUntil(() => FightMain.Instance != null && BattleUI.Instance != null && !FightMain.Instance.isStop));
        Run(0.5f);
        FightMain fight = FightMain.Instance;
        Assert.Equal(54, User.GetCurEnergy());
        Assert.Equal("Cato", fight.friend.user.name);
        Assert.True(helper.useTime > 0);
        Click("SummonHead");
        Assert.True(fight.friendGroup.IsSummon());

        AutoWin();
        int gold = User.gold, cash = User.cash;
        Click("BattleChestGet/Chest2");
        Assert.True(RunUntil(() => Find("BattleChestGet/QuitBtn") != null));
        Click("BattleChestGet/BuyBtn");
        Run(1);
        Assert.Equal(cash - 20, User.cash);
        Click("BattleChestGet/QuitBtn");
        Assert.True(RunUntil(() => ChallengeSuccessUI.instance != null));
        Run(1);

        Assert.Equal(new[] { "user.stageStart", "user.stageEnd", "user.stageAward" }, Received.Where(a => a.StartsWith("user.stage")));
        UserStageData passed = Profile.Instance.userStage[10202];
        Assert.Equal(1, passed.pass);
        Assert.Equal(3, passed.star);
        Assert.True(User.gold >= gold + fight.gold);
        Assert.True(next.IsUnlock() && next.isNewUnlock);
        Assert.NotNull(Find("ChallengeSuccessUI/BtnNext"));
        // Back on the chapter list, opened anew on the stage just unlocked.
        Click("ChallengeSuccessUI/BtnOk");
        Run(1);
        Assert.True(FightMain.Instance == null);
        Assert.Same(TollgateUI.instance, UIManager.GetLastPanel());
        Assert.Same(next, TollgateUI.curStageData);
        Assert.False(Find("ContentList/Grid/Cell2/BtnChallenge").GetComponent<UIZoomButton>().disabled);
        AssertNoErrors();
    }

    [Fact]
    public void SweepReplaysOneRowPerClear()
    {
        EnterGame();
        PrepareStage("Cell0(default)", 0);
        int gold = User.gold, spirit = User.spiritNum;
        Click("RightBottomArea/Sweep/BtnSweep");
        Assert.True(RunUntil(() => Find("SweepUI/BtnClose") != null));

        Assert.Single(SweepUI.instance.box.GetComponentsInChildren<SweepUIRender>());
        Assert.Equal(54, User.GetCurEnergy());
        Assert.Equal(4, User.sweepNum);
        Assert.Equal(gold + 60 + 100, User.gold);
        Assert.Equal(spirit + 6, User.spiritNum);
        Click("SweepUI/BtnClose");
        Run(1);
        Assert.Equal(new[] { "user.stageSweep" }, Received.Where(a => a.StartsWith("user.stage")));
        AssertNoErrors();
    }

    [Fact]
    public void EnergyIsBoughtFullAndClaimedFree()
    {
        Reply("user.buyItem", "{\"userItem\": [{\"itemType\": 100, \"itemId\": 6, \"itemNum\": 1}]}");
        EnterGame();
        Click("Energy/BtnEnergy");
        Run(0.5f);
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.Equal(160, User.GetCurEnergy());
        Assert.Equal(300, User.cash);
        Assert.Equal("160/100", Label("Energy/LabelEnergy"));

        // 12:00 is in the noon window: the free energy is there once.
        Click("BtnAdventure");
        Run(1);
        Assert.NotNull(RecEnergyUI.instance);
        Click("GameObject/btn1/btnGet");
        Run(1);
        Assert.Equal(200, User.GetCurEnergy());
        Assert.Equal(-2, RecEnergyUI.GetRewardEndTime());
        Assert.True(RecEnergyUI.instance.notice.gameObject.activeSelf);
        Assert.Equal(new[] { "user.buyItem", "user.recEnergy" }, Received.Where(a => a == "user.buyItem" || a == "user.recEnergy"));
        AssertNoErrors();
    }

    [Fact]
    public void BattleSkillsRageAndPause()
    {
        EnterGame();
        PrepareStage(null, 1);
        FightMain fight = StartWithHelper();
        FightHero warrior = fight.group.children[0];
        foreach (FightHero enemy in fight.mapHeros.Where(h => h.camp == FightMain.ENEMY_CAMP))
            enemy.health = 1000000;
        // The goblins see the heroes and come; the player taps the Warrior's skill button.
        Assert.True(RunUntil(() => warrior.targetHero != null));
        Click("AnchorSkill/Skills/Skill1");
        Assert.Same(warrior.data.activeSkill, warrior.nextSkill);
        Assert.True(RunUntil(() => warrior.curSkill != null && warrior.curSkill.data == warrior.data.activeSkill));

        // Hits charge the rage; a tap on the orb fires the musou skill.
        Assert.True(RunUntil(() => fight.group.angrySkill.IsUseAble(), 30));
        Click("AnchorSkill/Anger");
        Run(0.1f);
        Assert.True(fight.group.angry < 100);

        Click("AnchorTime/BtnPause");
        Run(0.5f);
        Assert.NotNull(GamePauseUI.instance);
        float time = fight.time;
        Run(2);
        Assert.Equal(time, fight.time);
        Click("GamePauseUI/Btn1");
        Run(1);
        Assert.True(fight.time > time);

        // Quitting from the pause reports the fight lost and goes back to the chapter list.
        Click("AnchorTime/BtnPause");
        Run(0.5f);
        Click("GamePauseUI/Btn2");
        Assert.True(RunUntil(() => TollgateUI.instance != null && UIManager.GetLastPanel() == TollgateUI.instance));
        Assert.True(FightMain.Instance == null);
        Assert.Equal(0, Profile.Instance.userStage[10202].pass);
        Assert.Equal(new[] { "user.stageStart", "user.stageEnd" }, Received.Where(a => a.StartsWith("user.stage")));
        Assert.Equal(1f, Time.timeScale);
        AssertNoErrors();
    }

    [Fact]
    public void LimitedDungeonIsFoughtAfterTheWeaknessWarning()
    {
        EnterGame();
        Click("BtnActivity");
        Run(1);
        Click("LimitDungeonDaily1/BtnChallenge");
        Run(1);
        Assert.True(LimitDungeonUI.instance.leftTime > 0);
        Assert.Equal("10", Label("GameObject/items/Cell0/Desc/TxtCost"));
        Assert.Null(Find("GameObject/items/Cell1"));
        Click("GameObject/items/Cell0");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(0.5f);
        // Trial 6 is weak to element 1; the Archer and the Mage are not.
        Assert.Equal("limitDungeon_FormatWeakWarm", PopupText());
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => FightMain.Instance != null && BattleUI.Instance != null));
        Assert.Equal(BattleMode.TIME, FightMain.Instance.modeId);
        Assert.Equal(50, User.GetCurEnergy());
        Run(0.5f);
        Click("AutoSkillToggle");
        Assert.True(RunUntil(() => ChallengeSuccessUI.instance != null, 120));
        Run(1);

        Assert.True(FightMain.Instance.isWin);
        Assert.Equal(new[] { "user.instStart", "user.instFight" }, Received.Where(a => a.StartsWith("user.inst")));
        UserInstData inst = StaticData.Instance.StageInfoDataDictionary[90006].GetInstProfile();
        Assert.Equal(1, inst.times);
        Assert.Equal(1, inst.pass);
        Assert.Equal(FightMain.Instance.score.ToString(), ChallengeSuccessUI.instance.limitDungeonScore.text);
        AssertNoErrors();
    }

    [Fact]
    public void LimitedDungeonsKeepTheirWeeklyWindows()
    {
        // It is Wednesday 12:00: the boss dungeon (Monday to Tuesday) is closed and the chest one
        // (Wednesday until 13:00) has an hour left, then none.
        ReplyChanged("Index.getConstInfo",
            "{\"id\": 5, \"type\": 5, \"startTime\": \"1 00:00\", \"endTime\": \"7 24:00\"}", "{\"id\": 5, \"type\": 5, \"startTime\": \"1 00:00\", \"endTime\": \"2 24:00\"}",
            "{\"id\": 6, \"type\": 6, \"startTime\": \"1 00:00\", \"endTime\": \"7 24:00\"}", "{\"id\": 6, \"type\": 6, \"startTime\": \"3 00:00\", \"endTime\": \"3 13:00\"}");
        EnterGame();
        Click("BtnActivity");
        Run(1);
        Assert.Null(Find("LimitDungeonDaily2/BtnChallenge"));
        Click("LimitDungeonDaily1/BtnChallenge");
        Run(1);
        Assert.True(LimitDungeonUI.instance.leftTime > 0);
        TimeUtil.SetServiceTime(TimeUtil.DataTimeToInt(TimeUtil.GetNow().Date.AddHours(13)));
        Run(1);
        Assert.True(LimitDungeonUI.instance.leftTime <= 0);
        Click("GameObject/items/Cell0");
        Run(0.5f);
        Assert.Equal("limitDungeon_timeUp", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.Same(DailyActivityUI.instance, UIManager.GetLastPanel());
        Assert.Null(Find("LimitDungeonDaily1/BtnChallenge"));
        Assert.Null(UIManager.Get<FightPrepareUI>());
        Assert.DoesNotContain("user.instStart", Received);
        AssertNoErrors();
    }

    [Fact]
    public void NewPlayerIsGuidedThroughTheFirstBattleToTheName()
    {
        Reply("user.getInfo", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies-new", "user.getInfo.json")));
        Run(1);
        Type("LogIn/Account/TextField/Input", "player2");
        Type("LogIn/Password0/TextField/Input", "secret2");
        Click("LogIn/LogInBtn");
        Run(1);
        Click("ChangeServer/EnterGameBtn");
        Assert.True(RunUntil(() => FightMain.Instance != null && BattleUI.Instance != null && FightMain.Instance.mapHeros.Count > 2, 20));
        // The first stage's level: two heroes at its start, the scout the guide sends them at
        // (index 2) at its EnemyPos, and the crate it taps (index 7 once the scout is gone) at its
        // ChestPos.
        FightMain main = FightMain.Instance;
        Assert.Equal("first_battle", main.scene.sceneName);
        Assert.Equal(9, main.mapHeros.Count);
        Assert.True((new Vector3(-23f, 0f, -1.2f) - main.group.GetCenterPosition()).magnitude < 0.6f);
        Assert.True((new Vector3(-15.3f, 0f, -0.78f) - main.mapHeros[2].position).magnitude < 0.01f);
        Assert.True((new Vector3(-8.7f, 0f, -1.69f) - main.mapHeros[8].position).magnitude < 0.01f);

        // The player follows the guide's hand and its dialogue until the name window, and waits at
        // the enemy step: the guide holds the fight, so the heroes leave the scout to the tap.
        bool waited = false;
        FightHero[] heroes = main.group.children.ToArray();
        FightHero scout = main.mapHeros[2];
        for (int i = 0; i < 300 && NickNameUI.instance == null; i++)
        {
            Run(0.5f);
            if (!waited && Find("GuideManager/ActionTips") != null && Label("GuideManager/ActionTips/Tips") == "GuideTip50")
            {
                waited = true;
                Run(10);
                Assert.True(scout.isActive);
            }
            if (Find("GuideManager/Dialogue/BtnDialogue") != null)
                Click("GuideManager/Dialogue/BtnDialogue");
            else if (Find("GuideManager/BtnGuide") != null)
                Click("GuideManager/BtnGuide");
        }
        Assert.NotNull(NickNameUI.instance);
        Assert.True(waited);
        Assert.All(heroes, h => Assert.False(h.isDie));
        Assert.Equal(1, Profile.Instance.userStage[UserStageDataBase.STAGE_FIRST_FIGHT].pass);
        Assert.Equal(new[] { "user.stageStart", "user.stageEnd" }, Received.Where(a => a.StartsWith("user.stage")));
        AssertNoErrors();
    }

    // Rule: a wave that follows a wave of chests comes while the chests stand.
    [Fact]
    public void AWaveAfterAChestWaveComes()
    {
        ReplyChanged("Index.getConstInfo", "{\"id\": 10202, \"sceneId\": 10202, \"monsterGroupId\": 1, \"preMonsterGroupId\": 0,",
            "{\"id\": 10212, \"sceneId\": 10202, \"monsterGroupId\": 1, \"preMonsterGroupId\": 5, \"refreshPosition\": 1},"
            + "{\"id\": 10202, \"sceneId\": 10202, \"monsterGroupId\": 5, \"preMonsterGroupId\": 0,");
        EnterGame();
        PrepareStage(null, 1);
        FightMain fight = StartWithHelper();
        Assert.Equal(6, fight.mapHeros.Count(h => h.type == HeroType.TREA));
        AutoWin();
        Assert.True(fight.isWin);
        AssertNoErrors();
    }

    [Fact]
    public void StageAndSweepRefusals()
    {
        EnterGame();
        // A stage passed with two stars has no sweep.
        PrepareStage(null, 0);
        Assert.Null(Find("RightBottomArea/Sweep/BtnSweep"));
        Click("BtnReturn");
        Run(1);

        // Ten sweeps need ten tickets (there are five).
        Click("TabList/Grid/Cell0(default)");
        Run(1);
        Click("ContentList/Grid/Cell0(default)/BtnChallenge");
        Run(1);
        Click("RightBottomArea/Sweep/BtnSweepTen");
        Run(0.5f);
        Assert.Equal("fightPerpare_sweepNotEnough", PopupText());
        Click("PopUpUI/BtnClose");
        Run(0.5f);

        // Without the energy for a run neither the sweep nor the fight starts.
        User.energy = 3;
        User.lastModify = TimeUtil.GetNowInt();
        Click("RightBottomArea/Sweep/BtnSweep");
        Run(0.5f);
        Assert.Equal("buyEnergy_notEnough", PopupText());
        Click("PopUpUI/BtnClose");
        Run(0.5f);
        Click("RightBottomArea/BtnAdventure");
        Run(0.5f);
        Assert.Equal("buyEnergy_notEnough", PopupText());
        Assert.Null(UIManager.Get<FriendsListUI>());

        // Declining the energy it offers ends the purchase: a later award list starts nothing.
        Click("PopUpUI/BtnOK");
        Run(0.5f);
        Click("PopUpUI/BtnClose");
        Run(0.5f);
        Click("BtnReturn");
        Run(1);
        Click("BtnReturn");
        Run(1);
        Click("BtnLoginAward");
        Run(0.5f);
        Click("LoginAwardUI/List/Grid/Cell1");
        Assert.True(RunUntil(() => UIManager.GetLastPanel() is GetAwardsUI));
        Click("GetAwardsUI/BtnClose");
        Run(1);
        Assert.Null(UIManager.Get<FriendsListUI>());
        Assert.DoesNotContain(Received, a => a.StartsWith("user.stage"));
        AssertNoErrors();
    }

    [Fact]
    public void EnergyBuyStopsAtTheVipAllowance()
    {
        // VIP 1 may buy energy three times a day.
        ReplyChanged("user.getInfo", "\"userItem\": [", "\"userLimitGoods\": [{\"goodsId\": 5002, \"number\": 3, \"lastModify\": 1749038000}],\n \"userItem\": [");
        EnterGame();
        Click("Energy/BtnEnergy");
        Run(0.5f);
        Assert.Equal("buyEnergy_CountOverUpgrade", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.NotNull(UIManager.Get<StoreUI>());
        Assert.DoesNotContain("user.buyItem", Received);
        AssertNoErrors();
    }

    [Theory]
    [InlineData(180, 60, true, 3)]
    [InlineData(180, 1, true, 1)]
    [InlineData(3, 60, false, 0)]
    public void StarsFallWithTimeAndTheTimeLimitLoses(int maxTime, int starStep, bool win, int star)
    {
        EnterGame();
        StageInfoData stage = StaticData.Instance.StageInfoDataDictionary[10202];
        stage.maxTime = maxTime;
        stage.starTime1 = starStep * 3;
        stage.starTime2 = starStep * 2;
        stage.starTime3 = starStep;
        PrepareStage(null, 1);
        FightMain fight = StartWithHelper();
        Click("AutoSkillToggle");
        Assert.True(RunUntil(() => fight.isEnd, 60));
        if (win)
        {
            Assert.True(RunUntil(() => BattleChestGet.instance != null && BattleChestGet.instance.waitingForClick));
            Run(0.5f);
            Click("BattleChestGet/Chest1");
            Assert.True(RunUntil(() => Find("BattleChestGet/QuitBtn") != null));
            Click("BattleChestGet/QuitBtn");
        }
        Assert.True(RunUntil(() => ChallengeSuccessUI.instance != null));
        Run(1);

        Assert.Equal(win, fight.isWin);
        Assert.Equal(star, Profile.Instance.userStage[10202].star);
        Assert.Equal(win ? 1 : 0, Profile.Instance.userStage[10202].pass);
        Assert.Equal(star, ChallengeSuccessUI.instance.GetComponentsInChildren<UISprite>().Count(s => s.name.StartsWith("PerformanceTag")));
        Assert.Equal(!win, Find("ChallengeSuccessUI/BtnRetry") != null);
        Assert.Equal(win, StaticData.Instance.StageInfoDataDictionary[10203].IsUnlock());
        AssertNoErrors();
    }

    [Fact]
    public void HitsDealDamageAndSkillsBringBuffs()
    {
        EnterGame();
        PrepareStage(null, 1);
        FightMain fight = StartWithHelper();
        FightHero warrior = fight.group.children[0];
        FightHero goblin = fight.mapHeros.First(h => h.camp == FightMain.ENEMY_CAMP);
        // The goblins last for this test.
        foreach (FightHero enemy in fight.mapHeros.Where(h => h.camp == FightMain.ENEMY_CAMP))
            enemy.health = 1000000;

        // A hit is attack less defence, times the skill's multiplier (± 5 %); defence leaves at
        // least 5 % of the attack.
        SkillInfoData attack = warrior.data.normalSkill.GetCurInfo();
        FightSkillRecordData hurt = attack.records.First(r => r.IsHurt());
        float m = attack.GetAttackMuit(hurt);
        float dealt = attack.GetAttackDamage(hurt, warrior, goblin);
        Assert.InRange(dealt, (warrior.data.damage - goblin.data.defend) * m * 0.95f, (warrior.data.damage - goblin.data.defend) * m * 1.05f);
        goblin.data.defend = 100000;
        dealt = attack.GetAttackDamage(hurt, warrior, goblin);
        Assert.InRange(dealt, warrior.data.damage * 0.05f * m * 0.95f, warrior.data.damage * 0.05f * m * 1.05f);
        goblin.CalAllProperty();
        goblin.health = 1000000;

        // The Warrior's skill angers him (+50 % attack for 5 s) over his map buffs, each a share of
        // the base attack; the Mage's burns whom it hits.
        System.Func<float> buffedAttack = () => Mathf.Floor(warrior.data.damageBase * (1 + warrior.buffs.SelectMany(b => b.data.GetEffects())
            .Where(e => e.GetEffectType() == BuffEffectType.ADD_AP).Sum(e => e.percent)) + warrior.data.damageEquip);
        Click("AutoSkillToggle");
        Assert.True(RunUntil(() => warrior.buffs.Any(b => b.data.name == "Fury")));
        Assert.Equal(buffedAttack(), warrior.data.damage);
        Assert.True(RunUntil(() => !warrior.buffs.Any(b => b.data.name == "Fury"), 6));
        Assert.Equal(buffedAttack(), warrior.data.damage);
        FightBuff burn = null;
        Assert.True(RunUntil(() => (burn = fight.mapHeros.SelectMany(h => h.buffs).FirstOrDefault(b => b.data.name == "Burn")) != null, 10));
        Assert.True(RunUntil(() => burn.isDestory, 5));
        Assert.Equal(4, burn.count);
        AssertNoErrors();
    }

    [Fact]
    public void TapsOnTheGroundAndOnAnEnemyLeadTheHeroes()
    {
        EnterGame();
        PrepareStage(null, 1);
        FightMain fight = StartWithHelper();
        FightHero warrior = fight.group.children[0];
        FightHero[] goblins = fight.mapHeros.Where(h => h.camp == FightMain.ENEMY_CAMP).ToArray();
        foreach (FightHero enemy in goblins)
            enemy.health = 1000000;
        Assert.True(RunUntil(() => warrior.targetHero != null && warrior.position.x > 2));

        // A tap on the ground calls the heroes back to the point tapped, here the start.
        Click("FightMain/Ground");
        Run(0.1f);
        Assert.All(fight.group.children, h => Assert.True(h.targetHero == null && (h.moveTarget.Value - Vector3.zero).magnitude < 0.5f));
        Assert.True(RunUntil(() => warrior.position.magnitude < 0.5f));

        // A tap on a goblin (the one in front, seen from the camera south of them) sets them all on it.
        FightHero goblin = goblins.OrderBy(g => g.position.z).First();
        UICamera.Click(goblin.actor.gameObject);
        Run(0.1f);
        Assert.All(fight.group.children, h => Assert.Same(goblin, h.targetHero));
        Assert.True(RunUntil(() => goblin.health < 1000000));
        AssertNoErrors();
    }

    [Fact]
    public void FormationAndPassiveBuffsHoldInTheFight()
    {
        EnterGame();
        PrepareStage(null, 1);
        FightMain fight = StartWithHelper();
        // Warrior, Archer and Mage are three heroes of 3 stars or more (team buff Shield, +10 %
        // attack for 5 s) and the whole Vanguard group (Guard, +20 defence); the Warrior's Blade
        // relationship with his sword brings a Shield more, and his Fire Ball passive its map buff
        // Might (+5 % attack).
        FightHero warrior = fight.group.children[0];
        FightHeroData data = warrior.data;
        Assert.Equal(new[] { "Shield", "Guard", "Shield", "Might" }, warrior.buffs.Select(b => b.data.name));
        Assert.Equal(Mathf.Floor(data.damageBase * 1.25f + data.damageEquip), data.damage);
        Assert.Equal(Mathf.Floor(data.defendBase + data.defendEquip + 20), data.defend);
        Assert.Equal(new[] { "Shield", "Guard" }, fight.group.children[2].buffs.Select(b => b.data.name));

        foreach (FightHero enemy in fight.mapHeros.Where(h => h.camp == FightMain.ENEMY_CAMP))
            enemy.health = 1000000;
        Run(5);
        Assert.Equal(new[] { "Guard", "Might" }, warrior.buffs.Select(b => b.data.name).Where(n => n != "Fury"));
        Assert.Equal(Mathf.Floor(data.damageBase * 1.05f + data.damageEquip), data.damage);
        AssertNoErrors();
    }
}
