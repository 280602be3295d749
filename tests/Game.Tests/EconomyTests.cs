/*
 * Tests the store, mystery store, VIP gifts and treasure hunt through the same GameTest helpers.
 * Server replies are set or rewritten before EnterGame, buttons are clicked by path or tapped as
 * components, and then sent requests, popups and Profile values are checked. Row finds a store row
 * by goods id in the list StoreUI builds. Tap clicks a component's object and runs for a moment so
 * replies are handled before the asserts. OpenStore enters the game, opens the store and switches
 * to one tab.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The economy: the store (hero recruit, limits, the charge popup, diamond recharge
/// through the platform SDK), the mystery store, the VIP gifts and the treasure hunt, each opened
/// from the home screen.
/// </summary>
public class EconomyTests : GameTest
{
    static void Tap(Component button)
    {
        UICamera.Click(button.gameObject);
        Run(1);
    }

    static StoreRender Row(int goodsId)
    {
        // First throws when no row carries that goods id, so a missing row fails the test at the
        // lookup.
        return StoreUI.instance.storeList.GetComponentsInChildren<StoreRender>().First(r => r.goods.id == goodsId);
    }

    void OpenStore(string tab)
    {
        EnterGame();
        Click("LeftAnchor/BtnStore");
        Run(0.5f);
        Click("topBtns/" + tab);
        Run(0.5f);
    }

    [Fact]
    public void StoreRecruitsAHeroFromTheHomeScreen()
    {
        EnterGame();
        Click("LeftAnchor/BtnStore");
        Run(0.5f);
        Assert.Equal(StoreType.Hero, StoreUI.instance.currentSelectIndex);
        Assert.Equal(new[] { 1002, 1003 }, StoreUI.instance.storeList.datas.Cast<GoodsInfoData>().Select(g => g.id));
        int heroes = Profile.Instance.userHero.Count;

        Tap(Row(1002).buyBtn);
        Assert.Equal("user.buyItem", Received.Last());
        // The hero costs 100 diamonds, taking the fixture's 320 down to 220.
        Assert.Equal(220, Profile.Instance.user.cash);
        Assert.Equal(heroes + 1, Profile.Instance.userHero.Count);
        Assert.Equal(1, Profile.Instance.userRefreshHero.single);
        AssertNoErrors();
    }

    [Fact]
    public void UsedUpLimitMarksTheGoodsBoughtOutAndChargesNothing()
    {
        // A buy reply of ret 10 is handled as a used-up limit: the storeHasOver popup shows, the
        // goods count becomes 1 to mark the goods bought out, and cash and gold stay as they were.
        Reply("user.buyItem", "{\"ret\": 10}");
        OpenStore("BtnGolden");

        Tap(Row(1004).buyBtn);
        Assert.Equal("user.buyItem", Received.Last());
        Assert.Equal("storeHasOver", PopupText());
        Assert.Equal(1, Profile.Instance.GetGoodsNumber(1004));
        Assert.Equal(320, Profile.Instance.user.cash);
        Assert.Equal(12500, Profile.Instance.user.gold);
        AssertNoErrors();
    }

    [Fact]
    public void ShortOfDiamondsAsksToChargeAndOpensTheDiamondTab()
    {
        // 50 diamonds are below the 100 the hero costs, so no user.buyItem is sent.
        ReplyChanged("user.getInfo", "\"cash\": 320", "\"cash\": 50");
        OpenStore("BtnHero");

        Tap(Row(1002).buyBtn);
        Assert.DoesNotContain("user.buyItem", Received);
        Assert.Equal("storeShortDiamond", PopupText());
        // The popup's OK closes it and switches the store to the diamond tab.
        Tap(UIManager.Get<PopUpUI>().btnOK);
        Assert.Null(UIManager.Get<PopUpUI>());
        Assert.Equal(StoreType.Diamond, StoreUI.instance.currentSelectIndex);
        AssertNoErrors();
    }

    [Fact]
    public void RechargeGrantsOnlyAPaidOrderThroughTheSecondStep()
    {
        OpenStore("BtnDiamond");

        // The platform answers unpaid: the order is dropped and nothing is granted.
        Tap(Row(5001).buyBtn);
        // An orderId of null is mapped to an empty string for the comparison. The unpaid tap sends
        // one recharge without an order.
        Assert.Equal(new[] { "" }, SentAll<RechargeSendBase>("user.recharge").Select(o => o.orderId ?? ""));
        Assert.Empty(SDKCall.instance.purchases);
        Assert.Equal(320, Profile.Instance.user.cash);
        Assert.Equal(150, Profile.Instance.user.vipPoint);

        // PurchasePaid is static, and the finally resets it so later taps and tests get the unpaid
        // answer again.
        Reply("user.recharge", "{\"orderId\": \"order-7\", \"status\": 1, \"cash\": 380}");
        PlatformSDK.PurchasePaid = true;
        try
        {
            Tap(Row(5001).buyBtn);
        }
        finally
        {
            PlatformSDK.PurchasePaid = false;
        }
        // The paid tap sends two more recharges: one without an orderId, then one with order-7
        // from the reply. Only then is cash set to 380 and vipPoint raised from 150 to 156.
        Assert.Equal(new[] { "", "", "order-7" }, SentAll<RechargeSendBase>("user.recharge").Select(o => o.orderId ?? ""));
        Assert.Empty(SDKCall.instance.purchases);
        Assert.Equal(380, Profile.Instance.user.cash);
        Assert.Equal(156, Profile.Instance.user.vipPoint);
        AssertNoErrors();
    }

    [Fact]
    public void MysteryStoreRefreshesForItsCostAndSellsASlot()
    {
        OpenStore("BtnSpec");
        MysteryStoreUI mystery = StoreUI.instance.mysteryStoreUI;
        // A refresh costs 20 diamonds, taking cash from 320 to 300.
        Assert.Equal("20", StoreUI.instance.refreshPrice.text);
        Assert.Equal(new[] { 9001, 9002, 9003, 9004, 9005, 9006, 9007, 9008 }, mystery.items.datas.Cast<UserMysteryData>().Select(d => d.goodsInfo.id));

        Tap(mystery.btnRefreshStore);
        Assert.Equal("user.refreshMystery", Received.Last());
        Assert.Equal(300, Profile.Instance.user.cash);
        // The pattern match yields 0 for any data that is not a UserMysteryData, so the assert
        // fails instead of throwing.
        Assert.Equal(9006, mystery.items.GetData(1) is UserMysteryData d ? d.goodsInfo.id : 0);

        Click("MysteryStoreUI/Items/Cell1");
        Run(0.5f);
        Tap(MysteryStoreItemUI.instance.btnExchange);
        Assert.Equal("user.buyItem", Received.Last());
        Assert.Null(MysteryStoreItemUI.instance);
        // Cell1 maps to status_2, since cells count from 0 and status fields from 1.
        Assert.Equal(1, Profile.Instance.userMystery.status_2);
        Assert.Equal(4, Profile.Instance.user.cbadge);
        Assert.True(StoreUI.instance.sellOutIcon7.gameObject.activeSelf);
        Assert.False(mystery.items.GetItem(1).GetComponent<BoxCollider>().enabled);
        AssertNoErrors();
    }

    [Fact]
    public void MysteryRefreshNeedsItsCostAndTheLastSlotSoldFetchesTheFreeStore()
    {
        // 10 diamonds fall short of the 20 refresh price, and statuses 1 to 7 set to 1 leave only
        // the eighth slot unsold.
        ReplyChanged("user.getInfo", "\"cash\": 320", "\"cash\": 10",
            "\"goodsId_8\": 9008}", "\"goodsId_8\": 9008, \"status_1\": 1, \"status_2\": 1, \"status_3\": 1, \"status_4\": 1, \"status_5\": 1, \"status_6\": 1, \"status_7\": 1}");
        OpenStore("BtnSpec");

        Tap(StoreUI.instance.mysteryStoreUI.btnRefreshStore);
        Assert.DoesNotContain("user.refreshMystery", Received);
        Assert.Equal("storeShortDiamond", PopupText());
        Tap(UIManager.Get<PopUpUI>().btnClose);

        Click("MysteryStoreUI/Items/Cell7");
        Run(0.5f);
        Tap(MysteryStoreItemUI.instance.btnExchange);
        // Selling the last slot makes the client fetch a fresh free store right after the buy. The
        // new store puts 9008 first and clears status_8.
        Assert.Equal(new[] { "user.buyItem", "user.getMysteryFree" }, Received.Skip(Received.Count - 2));
        Assert.Equal(9008, Profile.Instance.userMystery.goodsId_1);
        Assert.Equal(0, Profile.Instance.userMystery.status_8);
        AssertNoErrors();
    }

    [Fact]
    public void MysteryStoreRefreshesByItselfAtTheNextRefreshHour()
    {
        DateTime today = TimeUtil.IntToDataTime(1749038400).Date;
        // The server time is moved to 10:00 of the fixture's day, when no refresh is due yet.
        ReplyChanged("user.getInfo", "\"serverTime\": 1749038400", "\"serverTime\": " + TimeUtil.DataTimeToInt(today.AddHours(10)));
        EnterGame();
        Run(1);
        Assert.DoesNotContain("user.getMysteryFree", Received);

        // At 12:00 the store fetches itself exactly once, with no click.
        TimeUtil.SetServiceTime(TimeUtil.DataTimeToInt(today.AddHours(12)));
        Run(1);
        Assert.Single(Received, a => a == "user.getMysteryFree");
        Assert.Equal(9008, Profile.Instance.userMystery.goodsId_1);
        AssertNoErrors();
    }

    [Fact]
    public void VipGiftOfTheReachedTierIsBoughtOnce()
    {
        EnterGame();
        Click("TopLeftAnchor/BtnVip");
        Run(0.5f);
        // The tiers are listed from 0 to 3, so Cell1 is tier 1 and Cell2 is tier 2.
        Assert.Equal(new[] { 0, 1, 2, 3 }, VipUI.instance.awardList.datas.Cast<VipInfoData>().Select(v => v.vipLevel));

        Click("AwardList/Grid/Cell1/rightArea/btnGet");
        Run(1);
        Assert.Equal("user.buyItem", Received.Last());
        // The tier 1 gift costs 100 diamonds (320 to 220). Once it is bought, its button gives way
        // to the complete label.
        Assert.Equal(220, Profile.Instance.user.cash);
        Assert.Equal(1, Profile.Instance.GetGoodsNumber(6001));
        Assert.NotNull(Find("AwardList/Grid/Cell1/rightArea/completeLabel"));
        Assert.Null(Find("AwardList/Grid/Cell1/rightArea/btnGet"));
        AssertNoErrors();
    }

    [Fact]
    public void VipGiftAboveThePlayersTierAsksToPayAndOpensTheDiamondTab()
    {
        EnterGame();
        Click("TopLeftAnchor/BtnVip");
        Run(0.5f);

        // The tier 2 gift lies above the player's tier, so nothing is bought, and the popup's OK
        // opens the diamond tab.
        Click("AwardList/Grid/Cell2/rightArea/btnGet");
        Run(1);
        Assert.DoesNotContain("user.buyItem", Received);
        Assert.Equal(320, Profile.Instance.user.cash);
        Tap(UIManager.Get<PopUpUI>().btnOK);
        Assert.Equal(StoreType.Diamond, StoreUI.instance.currentSelectIndex);
        AssertNoErrors();
    }

    [Fact]
    public void TreasureHuntIsWonReportedAndLogged()
    {
        EnterGame();
        Click("TopLeftAnchor/BtnTreasure");
        Run(0.5f);
        TreasureUI treasure = TreasureUI.instance;
        Assert.Equal(8, treasure.dropout.datas.Count);
        Assert.Equal("2", treasure.needNum.text);
        Assert.Equal("2", treasure.accumulateNum.text);
        Click("TreasureUI/AwardLog");
        Run(0.5f);
        // Log entries are stored as time|award and listed with the larger time first.
        Assert.Equal(new object[] { "1749030000|3_412500_1", "1749020000|100_1_500" }, TreasureLogUI.instance.elementList.datas);
        UIManager.Close(TreasureLogUI.instance);
        Run(0.5f);

        // Five hunts: the two tickets and three bought at 10 diamonds each, played as one battle.
        Click("TreasureUI/BtnChallenge2");
        Run(0.5f);
        Assert.Equal(5, FightPrepareUI.instance.treaNum);
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Tap(BattleUI.Instance.autoSkillToggle);
        Assert.True(RunUntil(() => Received.Contains("user.treasure") && RpcBase.rpcList.Count == 0, 120));
        Run(1);
        TreasureSendBase hunt = Sent<TreasureSendBase>("user.treasure");
        Assert.Equal(5, hunt.num);
        Assert.Equal(3, hunt.buyNum);
        // Three bought hunts at 10 diamonds each take cash from 320 to 290, and the two tickets
        // are used up.
        Assert.Equal(290, Profile.Instance.user.cash);
        Assert.Equal(0, Profile.Instance.GetPropCount(UserItemDataBase.PROP_TREASURE));
        // Gold rises by 5000 from 12500, matching the 100_1_5000 entry appended to the award
        // record.
        Assert.Equal(17500, Profile.Instance.user.gold);
        Assert.NotNull(UIManager.UIBaseList.OfType<GetAwardsUI>().FirstOrDefault());
        Assert.EndsWith(";1749038500|100_1_5000", Profile.Instance.userTreasure.awardRecord);
        // accumulateNum goes from 2 to 3 after the hunts.
        Assert.Equal("3", treasure.accumulateNum.text);
        // The wins fly across while the treasure screen is open.
        Assert.True(RunUntil(() => Profile.Instance.treasureAnnoun[0].isFlyShowed, 11));
        AssertNoErrors();
    }
}
