using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 11: the daily activities.
/// </summary>
public class DailyTests : GameTest
{
    [Fact]
    public void HubShowsTheCards()
    {
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
        AssertNoErrors();
    }

    [Fact]
    public void ArenaDev()
    {
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
        Click("Arenas/BtnChallenge");
        Run(2);
        System.Console.WriteLine("OPEN: " + string.Join(",", UIManager.UIBaseList.Select(u => u.GetType().Name)));
        if (Find("ArenaHelpUI") != null) { Click("ArenaHelpUI/BtnClose"); Run(1); }
        Click("ArenaUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        System.Console.WriteLine("OPEN: " + string.Join(",", UIManager.UIBaseList.Select(u => u.GetType().Name)));
        Click("BuffUI/Btn1");
        Assert.True(RunUntil(() => FightMain.Instance != null, 10));
        Run(1);
        foreach (Collider c in Physics.OverlapSphere(FightMain.Instance.group.children[0].position, 30f, 1)) { string path = c.name; Transform t = c.transform.parent; while (t != null) { path = t.name + "/" + path; t = t.parent; } System.Console.WriteLine("COLLIDER " + c.gameObject.layer + " " + path + " " + c.GetType().Name); }
        float t0 = Time.time;
        Assert.True(RunUntil(() => ArenaResultUI.instance != null, 120));
        System.Console.WriteLine("FIGHT took " + (Time.time - t0));
        System.Console.WriteLine("RESULT win=" + Profile.Instance.userArena.isWin + " add=" + Profile.Instance.userArena.addScore + " energy=" + Profile.Instance.userArena.energy);
        Run(1);
        Click("ArenaResultUI/Box/Btn2");
        Run(2);
        System.Console.WriteLine("OPEN: " + string.Join(",", UIManager.UIBaseList.Select(u => u.GetType().Name)));
        System.Console.WriteLine("ACTS: " + string.Join(",", Received));
        AssertNoErrors();
    }

    static void Open(string what) { System.Console.WriteLine(what + ": " + string.Join(",", UIManager.UIBaseList.Select(u => u.GetType().Name))); }

    [Fact]
    public void BossDev()
    {
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
        Click("GlobalBOSS/BtnChallenge");
        Run(2);
        Open("A");
        Click("BossUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Assert.True(RunUntil(() => FightMain.Instance != null, 10));
        Run(1);
        Click("AnchorAutoFight/AutoSkillToggle");
        float t0 = Time.time;
        Run(10);
        foreach (FightHero h in FightMain.Instance.mapHeros) System.Console.WriteLine("HERO " + h.camp + " " + h.data.name + " hp=" + h.health + "/" + h.data.maxHealth + " pos=" + h.position + " die=" + h.isDie);
        Assert.True(RunUntil(() => Find("BossResultUI") != null, 120));
        System.Console.WriteLine("FIGHT took " + (Time.time - t0) + " dmg=" + Profile.Instance.userBoss.prevDamage + " times=" + Profile.Instance.userBoss.times);
        Run(1);
        Click("BossResultUI/Box/Btn2");
        Run(2);
        Open("B");
        System.Console.WriteLine("ACTS: " + string.Join(",", Received));
        AssertNoErrors();
    }

    [Fact]
    public void TowerDev()
    {
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
        Click("DragonSlayTower/BtnChallenge");
        Run(2);
        Open("A");
        Click("TowerUI/BtnOK");
        Run(1);
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Open("B");
        Click("TowerSelectedLayerUI/Box/BtnEnter");
        Assert.True(RunUntil(() => FightMain.Instance != null, 10));
        Open("C");
        Run(1);
        Click("AnchorAutoFight/AutoSkillToggle");
        float t0 = Time.time;
        Assert.True(RunUntil(() => Find("TowerResultUI") != null || FightMain.Instance == null, 120));
        System.Console.WriteLine("FIGHT took " + (Time.time - t0) + " win=" + (FightMain.Instance != null && FightMain.Instance.isWin));
        Open("D");
        Run(6);
        Open("E");
        UserTowerData t = Profile.Instance.userTower;
        System.Console.WriteLine("TOWER cur=" + t.curTowerLevel + " max=" + t.maxTowerLevel + " score=" + t.score + " list=" + string.Join(";", t.awardStrList) + " last=" + t.GetLastTime());
        System.Console.WriteLine("ACTS: " + string.Join(",", Received));
        AssertNoErrors();
    }

    [Fact]
    public void BloodDev()
    {
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
        Click("BloodyBattle/BtnChallenge");
        Run(2);
        Open("A");
        Click("ListRenders/ListRender1");
        Click("BloodUI/BtnOK");
        Run(1);
        Open("B");
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Click("BuffUI/Btn1");
        Assert.True(RunUntil(() => FightMain.Instance != null, 10));
        Open("C");
        Run(1);
        Click("AnchorAutoFight/AutoSkillToggle");
        float t0 = Time.time;
        Assert.True(RunUntil(() => FightMain.Instance == null, 120));
        Run(1);
        System.Console.WriteLine("FIGHT took " + (Time.time - t0));
        Open("D");
        UserBloodData b = Profile.Instance.userBlood;
        System.Console.WriteLine("BLOOD win=" + b.win + " lose=" + b.lose + " award=" + b.award + " enemies=" + string.Join(",", Profile.Instance.userEnemyInfo.Select(e => e.id)));
        Assert.True(RunUntil(() => BloodUI.instance != null && BloodUI.instance.award2 != null, 20));
        Run(5);
        UICamera.Click(BloodUI.instance.award2);
        Assert.True(RunUntil(() => Received.Contains("user.getBloodAward"), 20));
        Run(3);
        System.Console.WriteLine("BLOOD win=" + b.win + " lose=" + b.lose + " award=" + b.award + " gold=" + Profile.Instance.user.gold);
        Open("E");
        System.Console.WriteLine("ACTS: " + string.Join(",", Received));
        AssertNoErrors();
    }

    void Side(string screen, string button, string popup, params string[] inner)
    {
        Click(screen + "/" + button);
        Run(1);
        Open(screen + "/" + button);
        foreach (string c in inner) { Click(c); Run(1); Open("  " + c); }
        if (popup != null && Find(popup) != null) { Click(popup); Run(1); }
        if (Find("PopUpUI/BtnClose") != null) { Click("PopUpUI/BtnClose"); Run(1); }
        Open("  closed");
    }

    [Fact]
    public void SideDev()
    {
        string info = System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "replies", "user.getInfo.json"));
        Reply("user.getInfo", info.Replace("\"firstJoin\": 15", "\"firstJoin\": 0").Replace("\"medal\": 40", "\"medal\": 400"));
        EnterGame();
        Click("FunGrp/BtnActivity");
        Run(1);
        Click("Arenas/BtnChallenge");
        Run(2);
        Open("arena");
        Click("ArenaHelpUI/BtnClose"); Run(1);
        Side("ArenaUI", "BtnHelp", "ArenaHelp2UI/BtnClose");
        Side("ArenaUI", "BtnAwardView", "ArenaAwardListUI/BtnClose", "Tabs/BtnTab2");
        Side("ArenaUI", "BtnAwardTake", null, "ArenaTakeAwardUI/BtnTake");
        Side("ArenaUI", "BtnExchange", "ArenaShopListUI/BtnClose", "GoodsList/Grid/Cell0(default)/BtnBuy");
        Side("ArenaUI", "RankGroup/BtnRankTop", null);
        System.Console.WriteLine("medal=" + Profile.Instance.user.medal + " firstJoin=" + Profile.Instance.user.firstJoin);
        UIManager.CloseBack(2); Run(1);
        Click("GlobalBOSS/BtnChallenge"); Run(2);
        Open("boss");
        Click("BossHelpUI/BtnClose"); Run(1);
        Side("BossUI", "BtnHelp", "BossHelp2UI/BtnClose");
        Side("BossUI", "BtnAwardView", "BossAwardListUI/BtnClose", "Tabs/BtnTab2");
        Side("BossUI", "BtnAwardTake", null, "BossTakeAwardUI/BtnTake");
        Side("BossUI", "BtnExchange", "BossShopListUI/BtnClose", "GoodsList/Grid/Cell0(default)/BtnBuy");
        Side("BossUI", "BtnBossInfo", "BossInfoUI/BtnClose");
        UIManager.CloseBack(2); Run(1);
        Click("DragonSlayTower/BtnChallenge"); Run(2);
        Open("tower");
        Click("TowerHelpUI/BtnClose"); Run(1);
        Side("TowerUI", "BtnHelp", "TowerHelp2UI/BtnClose");
        Side("TowerUI", "BtnAwardView", "TowerAwardListUI/BtnClose", "Tabs/BtnTab2");
        Side("TowerUI", "BtnAwardTake", null, "TowerTakeAwardUI/BtnTake");
        UIManager.CloseBack(2); Run(1);
        Click("BloodyBattle/BtnChallenge"); Run(2);
        Open("blood");
        Click("BloodHelpUI/BtnClose"); Run(1);
        Side("BloodUI", "BattleResult/BtnHelp", "BloodHelp2UI/BtnClose");
        System.Console.WriteLine("firstJoin=" + Profile.Instance.user.firstJoin + " medal=" + Profile.Instance.user.medal + " badge=" + Profile.Instance.user.badge);
        System.Console.WriteLine("ACTS: " + string.Join(",", Received));
        AssertNoErrors();
    }
}
