using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The UI framework: the popups, tips and award display from the home screen, then the
/// list and group binding and the screen stack rules every screen rests on, through the game's
/// own screens.
/// </summary>
public class UiTests : GameTest
{
    static bool RootInput()
    {
        return UIManager.RootCamera.GetComponent<UICamera>().enabled;
    }

    // Job: a claim shows the wait icon while it is sent, lists its awards, each award shows its
    // tip, a full bag is told in a toast, and closing the list shows the new hero.
    [Fact]
    public void ClaimedAwardsAreListedAndShowTheirTips()
    {
        ReplyChanged("user.getInfo", "\\\"award_2\\\": \\\"100_2_20\\\"", "\\\"award_2\\\": \\\"1_102_1,2_2002_1,3_412600_1,5_1_1\\\"",
            "\"equipLimit\": 50", "\"equipLimit\": 5");
        EnterGame();
        Click("BtnLoginAward");
        Run(0.5f);
        UICamera.Click(Find("LoginAwardUI/List/Grid/Cell1"));
        Assert.NotNull(Find("Root/RpcWaitIcon(Clone)"));
        Assert.False(RootInput());
        Assert.True(RunUntil(() => UIManager.GetLastPanel() is GetAwardsUI));
        Assert.Null(Find("Root/RpcWaitIcon(Clone)"));
        Assert.True(RootInput());
        Run(0.5f);
        Assert.Equal(new[] { "Archer", "Gear 2", "Ice Wall", "Treasure ticket" }, Enumerable.Range(1, 4).Select(i => Label("GetAwardsUI/Info/Awards/ItemInfo" + i + "/ItemInfo/LabelName")));
        Assert.Null(Find("GetAwardsUI/Info/Awards/ItemInfo5"));

        TipsManager tip = TipsManager.instance;
        Click("GetAwardsUI/Info/Awards/ItemInfo1");
        Run(0.2f);
        Assert.Equal(new object[] { "Archer", "360", true, false }, new object[] { tip.itemName.text, tip.valueLife.text, tip.heroBaseProperty.gameObject.activeSelf, tip.curEquipDetail.gameObject.activeSelf });
        Assert.Equal(1f, tip.itemName.color.a);
        Click("GetAwardsUI/Info/Awards/ItemInfo2");
        Run(0.2f);
        Assert.Equal(new object[] { "Gear 2", false, true }, new object[] { tip.itemName.text, tip.heroBaseProperty.gameObject.activeSelf, tip.curEquipDetail.gameObject.activeSelf });
        Click("GetAwardsUI/Info/Awards/ItemInfo3");
        Run(0.2f);
        Assert.Equal("Ice Wall", tip.itemName.text);
        Click("GetAwardsUI/Info/Awards/ItemInfo4");
        Run(0.2f);
        Assert.Equal("Treasure ticket", tip.itemName.text);
        // The equipment bag was full: the gear went to the mail and a toast says so.
        Assert.Equal("Tips_Type0", AwardTipsManager.instance.GetComponentInChildren<AwardTipsRender>().tips.text);

        Click("GetAwardsUI/BtnClose");
        Assert.Equal(0f, tip.itemName.color.a);
        Assert.True(RunUntil(() => Find("HeroShowerUI(Clone)/Anchor/BtnClose") != null));
        Assert.Null(Find("UIRoot/Root/LoginAwardUI"));
        Click("HeroShowerUI(Clone)/Anchor/BtnClose");
        Run(0.5f);
        Assert.IsType<LoginAwardUI>(UIManager.GetLastPanel());
        Assert.NotNull(Find("UIRoot/Root/LoginAwardUI"));
        // The toast goes after its 2.8 s.
        Assert.True(RunUntil(() => AwardTipsManager.instance.GetComponentInChildren<AwardTipsRender>() == null, 3));

        // A text tip: the reward of a limited dungeon on the daily screen.
        UIManager.CloseToMain();
        Click("FunGrp/BtnActivity");
        Run(0.5f);
        Click("LimitDungeonDaily2/ItemRoot/ItemInfo");
        Run(0.2f);
        Assert.Equal("limitDungeon_reward_weapon", tip.adventureDesc.text);
        Assert.True(tip.adventureDesc.gameObject.activeSelf);
        Assert.False(tip.itemInfo.gameObject.activeSelf);
        Assert.Equal(tip.adventureDesc.GetTextWidth() + 40, tip.background.width);
        Assert.Equal(1f, tip.background.color.a);
        AssertNoErrors();
    }

    static bool[] Buttons(PopUpUI popup)
    {
        return new[] { popup.btnClose.gameObject.activeSelf, popup.btnOK.gameObject.activeSelf, popup.btnBuy.gameObject.activeSelf };
    }

    // The buy-energy prompt of the home screen has both buttons: Cancel answers no and nothing is
    // bought, OK answers yes and buys. Type 0 shows Cancel only, 1 OK only, 3 Cancel and Buy; a
    // popup with a check box answers with its state, one with an item shows it; TopUIPop answers
    // its latest callback.
    [Fact]
    public void PopupsShowTheirButtonsAndAnswer()
    {
        EnterGame();
        Click("Energy/BtnEnergy");
        Run(0.5f);
        Assert.Equal(new[] { true, true, false }, Buttons(UIManager.Get<PopUpUI>()));
        Click("PopUpUI/BtnClose");
        Run(0.5f);
        Assert.Null(UIManager.Get<PopUpUI>());
        Click("Energy/BtnEnergy");
        Run(0.5f);
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => Received.Contains("user.buyItem")));
        Assert.Single(Received, "user.buyItem");

        foreach (int type in new[] { 0, 1, 3 })
        {
            PopUpUI popup = UIManager.Open<PopUpUI>();
            popup.SetPopUI(type, "text");
            Assert.Equal(new[] { type != 1, type == 1, type == 3 }, Buttons(popup));
            UIManager.Close(popup);
        }
        Run(0.5f);

        bool[] answer = null;
        UIManager.Open<PopUpUI>().SetPopUI(PopUpUI.TYLE_2, "sell?", null, null, null, (go, ok, box) => answer = new[] { ok, box });
        Run(0.5f);
        Click("PopUpUI/CheckButton/ZoomButton");
        Run(0.5f);
        Click("PopUpUI/BtnOK");
        Assert.Equal(new[] { true, false }, answer);

        // With an item the text goes to the bottom label, under the item.
        PopUpUI withItem = PopUpUI.Show("got it", Profile.Instance.userHero[0]);
        Assert.Equal(new[] { "", "got it", "Warrior" }, new[] { withItem.centralLabel.text, withItem.bottomLabel.text, withItem.itemInfo.labelName.text });
        UIManager.Close(withItem);

        bool? top = null;
        PopUpUI topPopup = TopUIPop.showInfo("top", PopUpUI.TYLE_2, (go, ok) => top = ok);
        Assert.Equal(new[] { true, true, false }, Buttons(topPopup));
        Click(topPopup.btnClose.gameObject);
        Assert.False(top);
        Assert.True(topPopup == null);
        AssertNoErrors();
    }

    // Toasts show one at a time for 2.8 s each, in order; a text already queued is dropped.
    [Fact]
    public void ToastsShowOneAtATimeWithoutRepeats()
    {
        EnterGame();
        AwardTipsManager.instance.showTips("bag full");
        AwardTipsManager.instance.showTips("mail full");
        AwardTipsManager.instance.showTips("bag full");
        List<string> shown = new List<string>();
        for (int i = 0; i < 300; i++)
        {
            AwardTipsRender render = AwardTipsManager.instance.GetComponentInChildren<AwardTipsRender>();
            string text = render == null ? null : render.tips.text;
            if (text != (shown.Count > 0 ? shown[shown.Count - 1] : null))
                shown.Add(text);
            Engine.Frame();
        }
        Assert.Equal(new[] { "bag full", "mail full", null }, shown);
        AssertNoErrors();
    }

    // The friend picker's rows get their friend through the default row binding; picking a row
    // selects it alone, the rows show it, and a new sort rebinds the rows and keeps the pick.
    [Fact]
    public void ListRowsBindTheirDataAndShowTheSelection()
    {
        EnterGame();
        FriendsListUI picker = UIManager.Open<FriendsListUI>();
        Run(0.5f);
        UILoopDraggablePanel list = picker.friendList;
        Func<int, FriendListRender> row = i => list.getItem(i).GetComponent<FriendListRender>();
        Assert.True(list.loadComplete);
        Assert.Equal(new[] { "Cato", "Bryn" }, list.datas.Select(d => ((UserFriendData)d).name));
        for (int i = 0; i < 2; i++)
        {
            Assert.Same(list.datas[i], row(i).data);
            Assert.Equal(i, list.getDataIndex(list.getItem(i)));
            Assert.Equal(i, list.getDataIndex(list.datas[i]));
        }
        Assert.Null(list.getItem(2));

        Click(row(1).btnOk.gameObject);
        Assert.Equal(1, list.curSelectedIndex);
        Assert.Same(list.getItem(1), list.curSelectedItem);
        Assert.Equal(new[] { false, true }, new[] { row(0).selected, row(1).selected });
        Assert.False(row(1).btnOk.gameObject.activeSelf);
        Click(row(0).btnOk.gameObject);
        Assert.Equal(new[] { true, false }, new[] { row(0).selected, row(1).selected });
        Assert.True(row(1).btnOk.gameObject.activeSelf);

        Click("FriendsListUI/BtnSortWithRank");
        Assert.Equal(new[] { "Bryn", "Cato" }, list.datas.Select(d => ((UserFriendData)d).name));
        Assert.Same(list.datas[0], row(0).data);
        Assert.Equal("Cato", ((UserFriendData)list.curSelectedData).name);
        Assert.Equal(new[] { false, true }, new[] { row(0).selected, row(1).selected });
        Click(row(1).btnCancel.gameObject);
        Assert.Equal(-1, list.curSelectedIndex);
        Assert.False(row(1).selected);
        AssertNoErrors();
    }

    // The friend screen's tabs get their labels through setData; the screen opens on tab 1 and a
    // tap selects another tab, runs the handler for the old and the new tab and switches the
    // page; tapping the selected tab again changes nothing.
    [Fact]
    public void GroupTabsBindTheirDataAndSelect()
    {
        EnterGame();
        Click("MyHomeRight/BtnFriend");
        Assert.True(RunUntil(() => FriendUI.instance != null));
        Run(0.5f);
        FriendUI friends = FriendUI.instance;
        UIGroup tabs = friends.tabs;
        Assert.Equal(new[] { "friendUI_tab1", "friendUI_tab2", "friendUI_tab3" }, tabs.items.Select(t => t.GetComponent<TabRender>().label.text));
        Assert.Equal(1, tabs.selectIndex);
        Assert.Equal(new[] { false, true, false }, tabs.GetChildrenComponents<TabRender>().Select(t => t.selected));
        List<string> calls = new List<string>();
        tabs.onContentSelected += (group, item, on) => calls.Add(item.name + (on ? "+" : "-"));

        Click("FriendUI/Tabs/Tab0");
        Assert.Equal(new[] { "Tab1-", "Tab0+" }, calls);
        Assert.Equal(0, tabs.selectIndex);
        Assert.Equal("friendUI_tab1", tabs.GetSelectData());
        Assert.True(friends.listFriends.gameObject.activeSelf);
        Assert.False(friends.meetFriend.gameObject.activeSelf);
        Click("FriendUI/Tabs/Tab0");
        Assert.Equal(2, calls.Count);
        AssertNoErrors();
    }

    // The screen stack from the home screen: a pushed page keeps the home screen shown under it
    // with the page's title; a second page switches the first off; a popup keeps the page under
    // it over the shared mask and runs its callback only once it is gone; the home screen's Return
    // closes the front page and brings the one under it back; CloseToMain closes the rest.
    [Fact]
    public void ScreensStackOverTheHomeScreen()
    {
        EnterGame();
        MainUI main = MainUI.instance;
        Click("MyHomeRight/BtnEquip");
        Run(0.5f);
        PackageUI package = PackageUI.instance;
        Assert.Same(package, UIManager.GetLastPanel());
        Assert.True(main.gameObject.activeSelf);
        Assert.False(main.active);
        Assert.Equal("systemTitle_5", main.titleLabel.text);

        CollectionListUI collection = UIManager.Open<CollectionListUI>();
        Assert.Same(collection, CollectionListUI.instance);
        Run(0.5f);
        Assert.Equal("systemTitle_8", main.titleLabel.text);
        Assert.False(package.gameObject.activeSelf);
        Assert.True(main.gameObject.activeSelf);

        bool? answer = null;
        PopUpUI popup = PopUpUI.Show("text", null, PopUpUI.TYLE_2, null, null, (go, ok) => answer = ok);
        Run(0.5f);
        Assert.True(collection.gameObject.activeSelf);
        GameObject mask = Find("Forward/MaskLayer");
        Assert.Equal(popup.depth - 1, mask.GetComponent<UIPanel>().depth);
        UIManager.Close<PopUpUI>();
        Assert.DoesNotContain(popup, UIManager.UIBaseList);
        Assert.Null(answer);
        Engine.Frame();
        Assert.NotNull(answer);
        Assert.True(popup == null);
        Assert.Null(Find("Forward/MaskLayer"));

        Click("Top/TopRightAnchor/BtnReturn");
        Assert.Same(package, UIManager.GetLastPanel());
        Assert.True(package.gameObject.activeSelf);
        Assert.Equal("systemTitle_5", main.titleLabel.text);
        Assert.Null(CollectionListUI.instance);

        UIManager.CloseToMain();
        Assert.Equal(new UIBase[] { main }, UIManager.UIBaseList);
        Assert.True(main.active);
        Engine.Frame();
        Assert.Null(PackageUI.instance);
        AssertNoErrors();
    }
}
