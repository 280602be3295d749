/*
 * Drives the rewards and social screens through the GameTest harness. Player patches the shipped
 * user.getInfo reply before EnterGame, Reply sets canned server answers, Click, Run and RunUntil
 * advance frames, and Count and Sent inspect the requests sent. In the shipped data the player
 * starts with 320 cash and 12500 gold, which the sums in the asserts build on. Row finds a list
 * row by its shown name, and Answered waits until a request has been sent the expected number of
 * times and handled.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Rewards and social: daily sign-in, the continuous-login event, achievements, mail,
/// friends, visiting a player and mentor / trainee, each entered from the home screen.
/// </summary>
public class SocialTests : GameTest
{
    /// <summary>
    /// The shipped player, changed by edit.
    /// </summary>
    void Player(Action<JsonObject> edit)
    {
        // The reply file is read from the test output folder as a JsonObject, so edit can change
        // nested fields before the JSON is registered with Reply. Every caller does this before
        // EnterGame.
        JsonObject player = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "replies", "user.getInfo.json"))).AsObject();
        edit(player);
        Reply("user.getInfo", player.ToJsonString());
    }

    /// <summary>
    /// The row of the list at listPath whose NameLabel reads name.
    /// </summary>
    static GameObject Row(string listPath, string name)
    {
        // Rows are the Grid's children; hidden rows and rows without a NameLabel are skipped, and
        // the method returns null when no row matches.
        foreach (Transform row in Find(listPath + "/Grid").transform)
        {
            Transform label = row.Find("NameLabel");
            if (row.gameObject.activeSelf && label != null && label.GetComponent<UILabel>().text == name)
                return row.gameObject;
        }
        return null;
    }

    void Answered(string act, int count = 1)
    {
        // The request count alone is not enough: rpcList must also be empty, meaning the answer
        // has been handled. The failure message names the request. The extra half second lets the
        // screens redraw.
        Assert.True(RunUntil(() => Count(act) == count && RpcBase.rpcList.Count == 0), act + " not answered");
        Run(0.5f);
    }

    // Job 1: sign-in opens at login on VipTeamUI's sign-in tab; a VIP day the player's VIP level
    // reaches pays double at once.
    [Fact]
    public void SignInOpensAtLoginAndPaysTheVipDouble()
    {
        // Cell index is signId - 1, so signId 8 is Cell7. signFlag 0 means nothing has been
        // claimed today; after this claim it reads 2, everything taken.
        Player(p => { p["user"]["signFlag"] = 0; p["user"]["signId"] = 8; });
        EnterGame();
        Assert.NotNull(SignInUI.instance);
        // Index 2 is VipTeamUI's sign-in tab.
        Assert.Equal(2, VipTeamUI.index);

        Click("SignInUI(Clone)/ItemList/Grid/Cell7");
        Answered("user.getSignAward");
        Click("SignInAwardUI/BtnClose");
        Run(1);
        // Starting cash 320 plus 30 paid twice.
        Assert.Equal(320 + 2 * 30, Profile.Instance.user.cash);
        Assert.Equal(2, Profile.Instance.user.signFlag);
        Assert.NotNull(Find("SignInUI(Clone)/ItemList/Grid/Cell7/CheckMark"));
        AssertNoErrors();
    }

    // A VIP day above the player's VIP level pays the single reward, then offers the store
    // without a request; after upgrading, the rest can be claimed.
    [Fact]
    public void LowerVipTakesTheSingleRewardAndTheRestAfterUpgrading()
    {
        // Day 9 asks for a higher VIP level than the shipped player has; raising vipLevel to 2
        // later meets it.
        Player(p => { p["user"]["signFlag"] = 0; p["user"]["signId"] = 9; });
        EnterGame();
        Click("SignInUI(Clone)/ItemList/Grid/Cell8");
        Answered("user.getSignAward");
        Click("SignInAwardUI/BtnClose");
        Run(1);
        // Only the single 40 is paid, and signFlag 1 marks the part still left to claim.
        Assert.Equal(320 + 40, Profile.Instance.user.cash);
        Assert.Equal(1, Profile.Instance.user.signFlag);
        // GetSignInCount is 0 while the VIP level falls short, so the second tap below opens the
        // store prompt instead of sending a claim.
        Assert.Equal(0, Profile.Instance.GetSignInCount());

        Click("SignInUI(Clone)/ItemList/Grid/Cell8");
        Run(0.5f);
        Assert.Equal("signInUI_popUI_content", PopupText());
        Click("PopUpUI/BtnClose");
        Run(0.5f);
        // Still one request: the prompt was answered locally.
        Assert.Equal(1, Count("user.getSignAward"));

        Profile.Instance.user.vipLevel = 2;
        // Once vipLevel reaches 2 the same day has one claim left, and the next tap sends a second
        // user.getSignAward.
        Assert.Equal(1, Profile.Instance.GetSignInCount());
        Click("SignInUI(Clone)/ItemList/Grid/Cell8");
        Answered("user.getSignAward", 2);
        Click("SignInAwardUI/BtnClose");
        Run(1);
        Assert.Equal(320 + 40 + 40, Profile.Instance.user.cash);
        Assert.Equal(2, Profile.Instance.user.signFlag);
        AssertNoErrors();
    }

    // At login sign-in opens for signFlag 1 only when the day's VIP double is within reach.
    [Theory]
    [InlineData(1, 8, true)]
    [InlineData(1, 9, false)]
    [InlineData(2, 8, false)]
    public void SignInOpensAtLoginWhileSomethingIsLeftToClaim(int signFlag, int signId, bool opens)
    {
        // Cases: signFlag 1 with a reachable double (day 8) opens; signFlag 1 with an unreachable
        // double (day 9) stays closed; signFlag 2 has nothing left and stays closed.
        Player(p => { p["user"]["signFlag"] = signFlag; p["user"]["signId"] = signId; });
        EnterGame();
        Assert.Equal(opens, SignInUI.instance != null);
    }

    // Job 2: the continuous-login event claims a reached day.
    [Fact]
    public void LoginAwardClaimsAReachedDay()
    {
        EnterGame();
        Click("BtnLoginAward");
        Run(0.5f);
        Click("LoginAwardUI/List/Grid/Cell1");
        Answered("user.getContinueAward");
        // Cell1 claims day 2, so the request id is one more than the cell index. continueGet then
        // lists day 1, claimed before, and day 2.
        Assert.Equal(2, Sent<GetcontinueawardSendBase>("user.getContinueAward").id);
        Assert.Equal("1,2", Profile.Instance.user.continueGet);
        Assert.Equal(320 + 20, Profile.Instance.user.cash);
        Assert.Equal("LoginAward_AwardReceived", Label("LoginAwardUI/List/Grid/Cell1/LoginAwardRender/Status"));
        AssertNoErrors();
    }

    // With 3 days of login, days 1 to 3 can be claimed once; day 4 comes tomorrow and later days
    // wait.
    [Fact]
    public void OnlyReachedUnclaimedDaysCanBeClaimed()
    {
        EnterGame();
        Click("BtnLoginAward");
        Run(0.5f);
        // The first cell is named "Cell0(default)" and the others CellN. Stripping the shared key
        // prefix leaves the state word.
        string[] states = Enumerable.Range(0, 7).Select(i => Label("LoginAwardUI/List/Grid/Cell" + (i == 0 ? "0(default)" : i.ToString()) + "/LoginAwardRender/Status")).ToArray();
        Assert.Equal(new[] { "Received", "Receiving", "Receiving", "ReceiveTomorrow", "ReceiveLater", "ReceiveLater", "ReceiveLater" }, states.Select(s => s.Replace("LoginAward_Award", "")));
        // Tapping the received, tomorrow and later days sends nothing, as the zero count below
        // shows.
        foreach (string cell in new[] { "Cell0(default)", "Cell3", "Cell4" })
        {
            Click("LoginAwardUI/List/Grid/" + cell);
            Run(0.5f);
        }
        Assert.Equal(0, Count("user.getContinueAward"));
        Click("LoginAwardUI/List/Grid/Cell2");
        Answered("user.getContinueAward");
        // Tapping a day a second time after it was claimed sends no further request.
        Click("LoginAwardUI/List/Grid/Cell2");
        Run(0.5f);
        Assert.Equal(1, Count("user.getContinueAward"));
        AssertNoErrors();
    }

    // Job 3: a finished achievement is claimed by tapping its row.
    [Fact]
    public void AchievementRowIsClaimed()
    {
        EnterGame();
        Click("BtnAchievement");
        Run(0.5f);
        Assert.Equal("Buy energy once", Label("AcheiveList/Grid/Cell0(default)/AchieveDesc"));
        Click("AcheiveList/Grid/Cell0(default)");
        Answered("user.getAchieveAward");
        // The row shown first is achievement 4, so its claim sends "4" and pays 10 cash.
        Assert.Equal("4", Sent<GetachieveawardSendBase>("user.getAchieveAward").achieveIds);
        Assert.Equal(320 + 10, Profile.Instance.user.cash);
        Assert.NotNull(Find("AcheiveList/Grid/Cell0(default)/AchieveAwarded"));

        // Going home clears the new flags of the tasks seen, on the server too.
        Click("TopRightAnchor/BtnReturn");
        // Returning home sends user.cleanAchieveStatus twice, and the request Sent returns carries
        // type 1.
        Assert.True(RunUntil(() => Count("user.cleanAchieveStatus") == 2));
        Assert.Equal(1, Sent<CleanachievestatusSendBase>("user.cleanAchieveStatus").type);
        AssertNoErrors();
    }

    // Claim all takes every finished achievement of the tab in one request; progress counts up
    // to the goal and stops there.
    [Fact]
    public void ClaimAllAndProgressCappedAtTheGoal()
    {
        // Three daily entries, ids 1, 3 and 4, all given status 1 and award 1; BtnGetAll claims
        // them together.
        Player(p => p["userAchievementDay"] = JsonNode.Parse("[" +
            "{\"id\": 1, \"proNum\": 0, \"status\": 1, \"award\": 1, \"lastModify\": 1749038400}," +
            "{\"id\": 3, \"proNum\": 2, \"status\": 1, \"award\": 1, \"lastModify\": 1749038400}," +
            "{\"id\": 4, \"proNum\": 1, \"status\": 1, \"award\": 1, \"lastModify\": 1749038400}]"));
        // The claim's reply grants 40 of item type 100, id 2, which later feeds the "Gain 15
        // diamonds" goal.
        Reply("user.getAchieveAward", "{\"userItem\": [{\"itemType\": 100, \"itemId\": 2, \"itemNum\": 40}]}");
        EnterGame();
        Click("BtnAchievement");
        Run(0.5f);
        Click("AchieveUI/BtnGetAll");
        Answered("user.getAchieveAward");
        // Ids are joined with '_' in no fixed order, hence the sort before comparing.
        Assert.Equal(new[] { "1", "3", "4" }, Sent<GetachieveawardSendBase>("user.getAchieveAward").achieveIds.Split('_').OrderBy(s => s));
        Assert.Null(Find("AchieveUI/BtnGetAll"));
        // Nothing claimable is left on the daily tab, so BtnGetAll is gone and FormatIds returns
        // empty.
        Assert.Empty(AchievementManager.Instance.FormatIds(false, (int)AchieveType.Daily));

        // The 40 diamonds count for "Gain 15 diamonds" up to its goal.
        AchievementInfoData gain = StaticData.Instance.AchievementInfoDataDictionary[8];
        // 40 gained is capped at the goal of 15 and flips the entry to Rewarding.
        Assert.Equal(15, gain.completeNum);
        Assert.Equal(AchievementInfoData.RewardType.Rewarding, gain.isReward);
        Click("topBtns/BtnBattle");
        Run(0.5f);
        Assert.Equal("(15/15)", Label("AcheiveList/Grid/Cell0(default)/AchieveProgress"));
        AssertNoErrors();
    }

    // An achievement in progress counts friendship gifts up to its goal.
    [Fact]
    public void AchievementInProgressCountsUpToItsGoal()
    {
        // The reply starts achievement 3 at proNum 1. Two gifts then take it to 2 rather than 3,
        // because the count stops at the goal of two.
        Player(p => p["userAchievementDay"] = JsonNode.Parse("[{\"id\": 3, \"proNum\": 1, \"status\": 0, \"award\": 0, \"lastModify\": 1749038400}]"));
        EnterGame();
        AchievementInfoData gifts = StaticData.Instance.AchievementInfoDataDictionary[3];
        Assert.Equal(AchievementInfoData.RewardType.UnComplete, gifts.isReward);
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("FriendUI/Tabs/Tab0");
        Run(0.5f);
        Click(Row("ListFriends/FriendsList", "Bryn").transform.Find("Heart").gameObject);
        Answered("user.sendFriendShip");
        Click(Row("ListFriends/FriendsList", "Cato").transform.Find("Heart").gameObject);
        Answered("user.sendFriendShip", 2);
        Assert.Equal(2, gifts.completeNum);
        Assert.Equal(AchievementInfoData.RewardType.Rewarding, gifts.isReward);
        // The completion slides in as a tip.
        AchieveTipsRender tip = null;
        // The tip is matched by the very data object of achievement 3. The lambda assigns tip, so
        // it can be read once RunUntil succeeds.
        Assert.True(RunUntil(() => (tip = Engine.Roots.SelectMany(r => r.GetComponentsInChildren<AchieveTipsRender>()).FirstOrDefault(t => t.data == gifts)) != null));
        Assert.Equal("achieveComplete", tip.title.text);
        Assert.Equal("Send friendship twice", tip.desc.text);
        AssertNoErrors();
    }

    // The growth-fund row of the pay tab, not yet bought, offers the store's diamond tab.
    [Fact]
    public void GrowthFundRowOpensTheDiamondStore()
    {
        EnterGame();
        Click("BtnAchievement");
        Run(0.5f);
        Click("topBtns/BtnPay");
        Run(0.5f);
        Assert.Equal("Growth fund", Label("AcheiveList/Grid/Cell0(default)/AchieveDesc"));
        // An unbought fund row shows the treasureDes2 key in place of a progress count.
        Assert.Equal("treasureDes2", Label("AcheiveList/Grid/Cell0(default)/AchieveProgress"));
        Click("AcheiveList/Grid/Cell0(default)/spBg_Treasure/BtnTreasure");
        Run(1);
        Assert.NotNull(StoreUI.instance);
        Assert.Equal(StoreType.Diamond, StoreUI.instance.currentSelectIndex);
        AssertNoErrors();
    }

    // Job 4: the mailbox is fetched and a mail received from its detail.
    [Fact]
    public void MailIsFetchedAndReceived()
    {
        EnterGame();
        Click("BtnLetter");
        Answered("user.getUserMail");
        // Mail count over the mailbox capacity; receiving one mail drops it to 2 and pays 1000
        // gold.
        Assert.Equal("3/50", Label("MailUI/MailNumText"));
        Click("MailUI/ListTable/MailList/Grid/Cell0(default)");
        Run(0.5f);
        Assert.Equal("Welcome", Label("MailPopUI/Title"));
        Click("MailPopUI/BtnReceive");
        Answered("user.receiveMail");
        Assert.Equal("1", Sent<ReceivemailSendBase>("user.receiveMail").ids);
        Assert.Equal(12500 + 1000, Profile.Instance.user.gold);
        Assert.Equal("2/50", Label("MailUI/MailNumText"));
        AssertNoErrors();
    }

    // A mail the server did not hand out: a full hero bag opens BagLimitUI, else "mail_over".
    [Theory]
    [InlineData("Cell2", true)]
    [InlineData("Cell0(default)", false)]
    public void UnreceivedMailChecksTheBags(string mail, bool bagFull)
    {
        // A hero limit of 5 makes the hero bag full for the Cell2 mail. The empty reply hands
        // nothing out, so the client decides between BagLimitUI and "mail_over".
        Player(p => p["user"]["heroLimit"] = 5);
        Reply("user.receiveMail", "{}");
        EnterGame();
        Click("BtnLetter");
        Answered("user.getUserMail");
        Click("MailUI/ListTable/MailList/Grid/" + mail);
        Run(0.5f);
        Click("MailPopUI/BtnReceive");
        Answered("user.receiveMail");
        Assert.Equal(bagFull, UIManager.Get<BagLimitUI>() != null);
        Assert.Equal(bagFull ? null : "mail_over", PopupText());
        // Failed receipts keep all three mails and leave gold at its starting 12500.
        Assert.Equal(3, Profile.Instance.getMailList(Profile.MailType.mail).Count);
        Assert.Equal(12500, Profile.Instance.user.gold);
        AssertNoErrors();
    }

    // Job 5: accept a request, send friendship, sort and delete friends.
    [Fact]
    public void FriendsAcceptGiftSortAndDelete()
    {
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("MeetFriendsList/Grid/Cell0(default)/BtnAgree");
        Answered("user.requestApply");
        // Accepting the request brings the friend list to 3.
        Assert.Equal(3, Profile.Instance.userFriendData.Count);

        Click("FriendUI/Tabs/Tab0");
        Run(0.5f);
        Click(Row("ListFriends/FriendsList", "Bryn").transform.Find("Heart").gameObject);
        Answered("user.sendFriendShip");
        GameObject bryn = Row("ListFriends/FriendsList", "Bryn");
        // After a gift, the heart hides and the cooldown time shows in its place.
        Assert.False(bryn.transform.Find("Heart").gameObject.activeSelf);
        Assert.True(bryn.transform.Find("Time").gameObject.activeSelf);

        Click("ListFriends/BtnDelFriend");
        Run(0.5f);
        // Each tap of SortBtn switches the order, as the two asserts show.
        Click("DeleteFriendUI/SortBtn");
        Assert.Equal(new[] { "Bryn", "Cato", "Dara" }, DeleteFriendUI.instance.friendsList.datas.Select(d => ((UserFriendData)d).name));
        Click("DeleteFriendUI/SortBtn");
        Assert.Equal(new[] { "Cato", "Dara", "Bryn" }, DeleteFriendUI.instance.friendsList.datas.Select(d => ((UserFriendData)d).name));
        Click(Row("DeleteFriendUI/ListFriends/FriendsList", "Cato").transform.Find("CheckBoxOpen").gameObject);
        Click("DeleteFriendUI/DelBtn");
        Answered("user.deleteFriend");
        // Only the checked friend, id 2002, is sent for deletion.
        Assert.Equal("2002", Sent<DeletefriendSendBase>("user.deleteFriend").friendId);
        // Names are sorted because the profile keeps no fixed order.
        Assert.Equal(new[] { "Bryn", "Dara" }, Profile.Instance.userFriendData.Select(f => f.name).OrderBy(n => n));
        AssertNoErrors();
    }

    // With 200 friends neither accepting nor inviting sends a request.
    [Fact]
    public void FullFriendListRefusesNewFriends()
    {
        // MAX_NUM generated friends fill the list. Both the accept path and the invite path then
        // show an overflow notice instead of sending a request.
        Player(p => p["userFriend"] = new JsonArray(Enumerable.Range(0, UserFriendDataBase.MAX_NUM)
            .Select(i => (JsonNode)new JsonObject { ["id"] = 5000 + i, ["name"] = "F" + i, ["heroId"] = 101 }).ToArray()));
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("MeetFriendsList/Grid/Cell0(default)/BtnAgree");
        Run(0.5f);
        Assert.Equal("friend_over_flow", PopupText());
        // The first notice is dismissed before the invite is tried.
        Click("PopUpUI/BtnOK");
        Run(0.5f);
        Click("RecommendFriendsList/Grid/Cell0(default)/BtnInvite");
        Run(0.5f);
        Assert.Equal("friendUI_overFlow", PopupText());
        Assert.Equal(0, Count("user.requestApply") + Count("user.requestFriend"));
        AssertNoErrors();
    }

    // Friendship can be sent again only 72000 s after the last gift; the wait shows in hours,
    // rounded up.
    [Fact]
    public void FriendshipGiftWaitsOutItsCooldown()
    {
        Player(p =>
        {
            // Times are offsets from the timestamp the test data uses as now: 5400 s since the
            // last gift leaves 72000 - 5400 = 66600 s of cooldown.
            p["userFriend"][0]["friendShipTime"] = 1749038400 - 5400;
            // One second past the interval, so the second friend's heart is shown again.
            p["userFriend"][1]["friendShipTime"] = 1749038400 - UserFriendDataBase.FRIENDSHIP_INTERVAL - 1;
        });
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("FriendUI/Tabs/Tab0");
        Run(0.5f);
        GameObject waiting = Row("ListFriends/FriendsList", "Bryn");
        Assert.False(waiting.transform.Find("Heart").gameObject.activeSelf);
        // 66600 s left: 18 whole hours, shown as 19.
        Assert.Equal("19", waiting.transform.Find("Time/TimeLabel").GetComponent<UILabel>().text);
        Assert.True(Row("ListFriends/FriendsList", "Cato").transform.Find("Heart").gameObject.activeSelf);
        AssertNoErrors();
    }

    // Job 6: visit a friend from the list and duel the friend's team.
    [Fact]
    public void VisitAFriendAndDuel()
    {
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("FriendUI/Tabs/Tab0");
        Run(0.5f);
        // Tapping the icon asks for confirmation first, and OK then sends user.friendInfo for id
        // 2001.
        Click(Row("ListFriends/FriendsList", "Bryn").transform.Find("FriendIcon").gameObject);
        Run(0.5f);
        Click("PopUpUI/BtnOK");
        Answered("user.friendInfo");
        Assert.Equal("Bryn", Label("FriendMainUI/TopLeftAnchor/Level/Name/NameLabel"));
        Assert.Equal(2001, FriendMainUI.profile.user.id);

        // The friend's heroes, by star: tapping one shows its details.
        Click("RightAnchor/FriendHomeRight/BtnFriendHero");
        Run(0.5f);
        Assert.Equal("[ffdd00]Lv18[ffffff] Lancer", Label("FriendHeroInfoUI/LeftArea/PhotoInfo/Name"));
        Click("FriendHeroInfoUI/RightArea/HeroList/Grid/Cell1");
        // Cell1 holds the Lv22 Archer and the first hero shown is the Lv18 Lancer, so the details
        // follow the tapped row.
        Assert.Equal("[ffdd00]Lv22[ffffff] Archer", Label("FriendHeroInfoUI/LeftArea/PhotoInfo/Name"));
        Click("TopRightAnchor/BtnReturn");
        Run(0.5f);

        Click("RightAnchor/FriendHomeRight/BtnFight");
        Run(0.5f);
        Click("RightBottomArea/BtnAdventure");
        Run(0.5f);
        Click("BuffUI/Btn1");
        Assert.True(RunUntil(() => FightMain.Instance != null));
        // The duel runs in COMBAT mode with the visited friend's profile as the enemy.
        Assert.Equal(BattleMode.COMBAT, FightMain.Instance.modeId);
        Assert.Same(FriendMainUI.profile, FightMain.Instance.enemyProfile);
        AssertNoErrors();
    }

    // The player's own id is refused before any search.
    [Fact]
    public void CannotSearchAndVisitOneself()
    {
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        // getOutName turns id 1001 into the form a player types. Searching that form is refused
        // locally, and neither search nor friendInfo is sent.
        Type("MeetFriend/Search/Input", Profile.Instance.getOutName("1001"));
        Click("MeetFriend/Search/BtnSearch");
        Run(0.5f);
        Assert.Equal("friend_input_myself", PopupText());
        Assert.Equal(0, Count("user.searchFriend") + Count("user.friendInfo"));
        AssertNoErrors();
    }

    // Job 7: take a mentor, collect the mentor's gift, send a gift to a trainee, dismiss the
    // mentor.
    [Fact]
    public void MentorAndTrainee()
    {
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("FriendUI/Tabs/Tab2");
        Run(0.5f);
        Click("Master/MasterTabs/Btn1");
        Run(0.5f);
        // The mentor's id 2001 is entered in its displayed form.
        Type("Master/master2/Input", Profile.Instance.getOutName("2001"));
        Click("Master/master2/Button");
        Answered("user.setMaster");
        Assert.Equal("friend_master_suc", PopupText());
        Click("PopUpUI/BtnOK");
        Assert.Equal("Bryn", Label("Master/master22/MasterNameLabel"));
        // The mentor gift is chest 501: 1000 gold and 10 diamonds.
        Assert.Equal(12500 + 1000, Profile.Instance.user.gold);
        Assert.Equal(320 + 10, Profile.Instance.user.cash);

        Click("MasterAwardList/Grid/Cell0(default)");
        Answered("user.getShare");
        // Collecting the mentor's share pays another 10 cash and empties shareIds.
        Assert.Equal(320 + 10 + 10, Profile.Instance.user.cash);
        Assert.Empty(Profile.Instance.userMaster.shareIds);
        Click("PopUpUI/BtnOK");

        Click("Master/MasterTabs/Btn2");
        Run(0.5f);
        Click("MasterSendList/Grid/Cell1/BtnSend");
        Run(0.5f);
        Click("FriendMasterSendPop/UIBoard/List/Grid/Cell0(default)/BtnSend");
        Run(0.5f);
        Click("PopUpUI/BtnOK");
        Answered("user.sendShare");
        // The gift in Cell1 is gift 2, and once sent it is recorded in hasSendIds and marked in
        // the row.
        Assert.Equal(new[] { 2 }, Profile.Instance.userMaster.hasSendIds);
        Assert.NotNull(Find("MasterSendList/Grid/Cell1/SendSprite"));

        Click("Master/MasterTabs/Btn1");
        Run(0.5f);
        Click("Master/master22/BtnDel");
        Run(0.5f);
        Click("PopUpUI/BtnOK");
        Answered("user.disMaster");
        // inuse 0 after user.disMaster shows no mentor is held any more.
        Assert.Equal(0, Profile.Instance.userMaster.inuse);
        AssertNoErrors();
    }

    // A refused mentor shows its own notice only, not the service error.
    [Fact]
    public void RefusedMentorShowsItsOwnNotice()
    {
        // A nonzero ret refuses the request.
        Reply("user.setMaster", "{\"ret\": 1, \"retmsg\": \"refused\"}");
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("FriendUI/Tabs/Tab2");
        Run(0.5f);
        Click("Master/MasterTabs/Btn1");
        Run(0.5f);
        Type("Master/master2/Input", Profile.Instance.getOutName("2001"));
        Click("Master/master2/Button");
        Answered("user.setMaster");
        Assert.Equal("friend_master_fail", PopupText());
        // PopupText reads the refusal notice, while Main holds no PopUpUI, so the generic
        // service-error popup never opened; userId stays 0.
        Assert.Null(Main.instance.GetComponentInChildren<PopUpUI>());
        Assert.Equal(0, Profile.Instance.userMaster.userId);
        AssertNoErrors();
    }

    // Trainees list by recharge then VIP; a gift whose threshold the mentor's recharge / 10 has
    // not reached cannot be sent.
    [Fact]
    public void TraineesSortByRechargeAndGiftsNeedTheirThreshold()
    {
        Player(p =>
        {
            p["userMaster"]["totalRecharge"] = 990;
            p["userSlave"] = JsonNode.Parse("[" +
                "{\"userId\": 3001, \"userName\": \"Eris\", \"heroId\": 101, \"totalRecharge\": 60, \"vipLevel\": 0}," +
                "{\"userId\": 3002, \"userName\": \"Ivo\", \"heroId\": 102, \"totalRecharge\": 60, \"vipLevel\": 2}," +
                "{\"userId\": 3003, \"userName\": \"Juno\", \"heroId\": 103, \"totalRecharge\": 300, \"vipLevel\": 0}]");
        });
        EnterGame();
        Click("BtnFriend");
        Answered("user.getRecomFriend");
        Click("FriendUI/Tabs/Tab2");
        Run(0.5f);
        // Sorted by totalRecharge first: Juno with 300 leads. Ivo and Eris tie at 60, and Ivo's
        // VIP 2 puts him ahead of Eris.
        Assert.Equal(new[] { "Juno", "Ivo", "Eris" }, Profile.Instance.userSlave.Select(s => s.userName));

        Click("Master/MasterTabs/Btn2");
        Run(0.5f);
        // 990 / 10 = 99 is short of gift 2's 100.
        Assert.Equal("(99[-]/100)", Label("MasterSendList/Grid/Cell1/NumLabel"));
        // The send is refused on the spot with its own notice, and FriendMasterSendPop never
        // opens.
        Click("MasterSendList/Grid/Cell1/BtnSend");
        Run(0.5f);
        Assert.Equal("friend_master_slave_nosend", PopupText());
        Assert.Null(FriendMasterSendPop.instance);
        AssertNoErrors();
    }
}
