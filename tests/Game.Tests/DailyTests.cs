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
}
