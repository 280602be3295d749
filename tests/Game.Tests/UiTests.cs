using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 7, the UI framework: the popups, tips and award display from the home screen, then the
/// list and group binding and the screen stack rules every screen rests on.
/// </summary>
public class UiTests : GameTest
{
    static string Label(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Alpha of the shared tooltip (it shows while the last tap stays on its target).
    /// </summary>
    static float TipAlpha()
    {
        return TipsManager.instance.itemName.color.a;
    }

    // Job: a claim lists its awards, each award shows its tip, the list closes.
    [Fact]
    public void ClaimedAwardsAreListedAndShowTheirTips()
    {
        ReplyChanged("user.getInfo", "\\\"award_2\\\": \\\"100_2_20\\\"", "\\\"award_2\\\": \\\"1_102_1,2_2002_1,3_412600_1,5_1_1\\\"");
        EnterGame();
        Click("BtnLoginAward");
        Run(0.5f);
        UICamera.Click(Find("LoginAwardUI/List/Grid/Cell1"));
        foreach (Transform t in UIManager.Root.transform) Console.WriteLine("ROOTCHILD " + t.name + " " + t.gameObject.activeSelf);
        Assert.NotNull(Find("Root/RpcWaitIcon(Clone)"));
        Assert.True(RunUntil(() => UIManager.GetLastPanel() is GetAwardsUI));
        Assert.Null(Find("Root/RpcWaitIcon(Clone)"));
        Run(0.5f);
        Assert.Equal(new[] { "Archer", "Gear 2", "", "Treasure ticket" }, Enumerable.Range(1, 4).Select(i => Label("GetAwardsUI/Info/Awards/ItemInfo" + i + "/ItemInfo/LabelName")));
        Assert.Null(Find("GetAwardsUI/Info/Awards/ItemInfo5"));

        Click("GetAwardsUI/Info/Awards/ItemInfo1");
        Run(0.2f);
        Assert.Equal("Archer", TipsManager.instance.itemName.text);
        Assert.Equal(1f, TipAlpha());
        Click("GetAwardsUI/Info/Awards/ItemInfo2");
        Run(0.2f);
        Assert.Equal("Gear 2", TipsManager.instance.itemName.text);
        Click("GetAwardsUI/Info/Awards/ItemInfo3");
        Run(0.2f);
        Click("GetAwardsUI/Info/Awards/ItemInfo4");
        Run(0.2f);
        Assert.Equal("Treasure ticket", TipsManager.instance.itemName.text);

        Click("GetAwardsUI/BtnClose");
        Run(0.5f);
        Assert.Equal(0f, TipAlpha());
        Assert.IsType<LoginAwardUI>(UIManager.GetLastPanel());
        AssertNoErrors();
    }
}
