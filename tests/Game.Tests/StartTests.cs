/*
 * Drives the start flow through the GameTest helpers: registering, signing in, choosing a server
 * and entering the game, with checks on which calls reach the server and what the player data
 * holds afterwards. Sign-in saves the account and password to PlayerPrefs, and a later start reads
 * them back to sign in with no click. Register and sign-in errors keep the player on the current
 * form, and a refused session login stops before any later call. Once in the game, the home screen
 * shows the player's values, and each home button opens its own screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The start: sign-in, register and server choice on LogInUI; the session login and the
/// player's data; the home screen with the player's values and the screens its buttons open.
/// </summary>
public class StartTests : GameTest
{
    [Fact]
    public void RegisterSignInChooseServerAndEnter()
    {
        // Lets the login screen come up before any control is looked up.
        Run(1);
        // The login form offers no close button at the start.
        Assert.Null(Find("LogIn/CloseButton"));
        Click("LogIn/CreateNewBtn");
        Run(1);
        Type("Register/Account/TextField/Input", "ayla_01");
        Type("Register/Password0/TextField/Input", "abc123");
        Type("Register/Password1/TextField/Input", "abc123");
        Click("Register/CreateNewBtn");
        Run(1);
        // The new account fills the login form.
        Assert.Equal("ayla_01", Input("LogIn/Account/TextField/Input"));
        Assert.Equal("abc123", Input("LogIn/Password0/TextField/Input"));
        // Registering only fills the login form; it does not sign in.
        Assert.False(SDKCall.instance.hasLogined);

        Click("LogIn/LogInBtn");
        Run(1);
        Assert.True(SDKCall.instance.hasLogined);
        // These two keys are what SavedAccountSignsInAtStart writes to trigger a sign-in at start.
        Assert.Equal("ayla_01", PlayerPrefs.GetString("act"));
        Assert.Equal("abc123", PlayerPrefs.GetString("pwd"));
        Click("ChangeServer/ChangeServerText");
        Run(1);
        // The server list shows both servers in order.
        Assert.Equal(new[] { "S1", "S2" }, LogInUI.Instance.itemList.GetComponentsInChildren<ServerInfoRender>().Select(r => r.serverName.text));
        // Cell1 is the second cell, so this picks S2 and sets server id 2.
        Click("Grid/Cell1/ZoomButton");
        Run(1);
        Assert.Equal("S2", Label("ChangeServer/ServerText"));
        Assert.Equal(2, Profile.Instance.serverId);
        Click("ChangeServer/EnterGameBtn");

        // Waits up to 20 for the home screen to exist with no call still pending.
        Assert.True(RunUntil(() => MainUI.instance != null && RpcBase.rpcList.Count == 0, 20));
        Assert.Null(LogInUI.Instance);
        // No call other than the three session calls reached the server.
        Assert.Empty(Received.Except(new[] { "user.login", "Index.getConstInfo", "user.getInfo" }));
        AssertNoErrors();
    }

    [Fact]
    public void SignInNeedsAccountAndPassword()
    {
        // Only an account is typed, so the password is empty.
        Run(1);
        Type("LogIn/Account/TextField/Input", "player1");
        Click("LogIn/LogInBtn");
        Run(1);

        Assert.False(SDKCall.instance.hasLogined);
        Assert.NotNull(Find("LogIn/LogInBtn"));
        // The server choice never appears, so the game cannot be entered.
        Assert.Null(Find("ChangeServer/EnterGameBtn"));
    }

    [Fact]
    public void SavedAccountSignsInAtStart()
    {
        // Saved credentials under the keys a successful sign-in writes.
        PlayerPrefs.SetString("act", "player1");
        PlayerPrefs.SetString("pwd", "secret1");

        // No click is made; the start alone must sign in with the saved account.
        Run(1);

        Assert.True(SDKCall.instance.hasLogined);
        Assert.Equal("player1", SDKCall.instance.person);
        Click("ChangeServer/EnterGameBtn");
        Assert.True(RunUntil(() => MainUI.instance != null, 20));
    }

    /// <summary>
    /// Each row gives the account, password, repeated password and the expected error suffix; null
    /// means the account is accepted. An eleven-digit account passes for one value and fails for
    /// all zeros, and an address passes with a dotted domain and fails without one.
    /// </summary>
    [Theory]
    [InlineData("ab", "abc123", "abc123", "ActLength")]
    [InlineData("1abcdefg", "abc123", "abc123", "ActRule")]
    [InlineData("ayla-01", "abc123", "abc123", "ActRule")]
    [InlineData("00000000000", "abc123", "abc123", "ActRule")]
    [InlineData("ayla@mail", "abc123", "abc123", "ActRule")]
    [InlineData("ayla_01", "abc", "abc", "PwdLength")]
    [InlineData("ayla_01", "abc_123", "abc_123", "PwdRule")]
    [InlineData("ayla_01", "abc123", "abc124", "PwdRepeat")]
    [InlineData("13800138000", "abc123", "abc123", null)]
    [InlineData("ayla@mail.example", "ABC123xyz", "ABC123xyz", null)]
    public void RegisterChecksAccountAndPassword(string account, string password, string repeat, string error)
    {
        Run(1);
        Click("LogIn/CreateNewBtn");
        Run(1);
        Type("Register/Account/TextField/Input", account);
        Type("Register/Password0/TextField/Input", password);
        Type("Register/Password1/TextField/Input", repeat);
        Click("Register/CreateNewBtn");
        Run(1);

        if (error != null)
        {
            // The error key is shown in the register tips, and the login form stays closed.
            Assert.Equal("LoginUI_RegisterError_" + error, Label("Register/Tips/LoginTips"));
            Assert.Null(Find("LogIn"));
        }
        else
        {
            // On success the register form closes and the login form holds the new account.
            Assert.Null(Find("Register"));
            Assert.Equal(account, Input("LogIn/Account/TextField/Input"));
        }
    }

    [Fact]
    public void SessionLoginLoadsTablesAndPlayer()
    {
        // Set before entering so that localConfig reads it during the login.
        PlayerPrefs.SetString("ELETRIC_STORE", "1");

        EnterGame("ayla_01", "abc123");

        // The session calls arrive in this order, before any other call.
        Assert.Equal(new[] { "user.login", "Index.getConstInfo", "user.getInfo" }, Received.Take(3));
        LoginSendBase sent = Sent<LoginSendBase>("user.login");
        // The login request carries the SDK's session token, the account and the default server 1.
        Assert.Equal(SDKCall.instance.sso, sent.klsso);
        Assert.Equal("ayla_01", sent.klperson);
        Assert.Equal(1, sent.serverId);
        Profile p = Profile.Instance;
        // The session key comes from the login reply.
        Assert.Equal("s1001-7f3a9c", p.c);
        Assert.Equal("Warrior", StaticData.Instance.HeroInfoDataDictionary[101].name);
        Assert.Equal(1001, p.user.id);
        Assert.Equal(20, p.GetHeroById(1).level);
        Assert.Equal(2001, p.GetHeroById(1).GetEquip(1).equipId);
        Assert.Equal(new[] { 1, 2, 3 }, p.userFormation.Select(f => f.formationId));
        Assert.True(p.subSystemOpened(SubSystem.HeroTransform));
        Assert.Contains(p.userFriendData, f => f.name == "Bryn");
        Assert.Equal(3, p.allMailNum);
        Assert.True(p.localConfig.ELETRIC_STORE);
        // Entering the game sets the frame rate to 30 and reports the role to the platform SDK.
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(1001, PlatformSDK.RoleInfo["roleId"]);
        AssertNoErrors();
    }

    [Fact]
    public void RefusedSessionLoginStopsTheStart()
    {
        // Makes the fake server refuse the session login with ret 3.
        Reply("user.login", "{\"ret\": 3, \"retmsg\": \"closed\"}");

        Run(1);
        Type("LogIn/Account/TextField/Input", "player1");
        Type("LogIn/Password0/TextField/Input", "secret1");
        Click("LogIn/LogInBtn");
        Run(1);
        Click("ChangeServer/EnterGameBtn");
        Run(3);

        // The error popup shows the reply's retmsg inside its message.
        Assert.Equal("服务错误(closed)", Main.instance.GetComponentInChildren<PopUpUI>().centralLabel.text);
        // Nothing is called after the refused login, so no player data is loaded.
        Assert.Equal(new[] { "user.login" }, Received);
        Assert.Null(Profile.Instance.c);
        Assert.Null(MainUI.instance);
    }

    [Fact]
    public void FirstLoginOfTheDayRenewsTheDailyValues()
    {
        // Moves lastLoginTime back 86340 s to an earlier day and changes signId and changeTime, so
        // that the first login of the day resets them.
        ReplyChanged("user.getInfo", "\"lastLoginTime\": 1749038340", "\"lastLoginTime\": 1748952000",
            "\"signId\": 3", "\"signId\": 60", "\"changeTime\": 2", "\"changeTime\": 0");

        EnterGame();

        UserData user = Profile.Instance.user;
        // signId goes from 60 to 31, and changeTime is refilled from the VIP level 1 table.
        Assert.Equal(31, user.signId);
        Assert.Equal(0, user.signFlag);
        Assert.Equal(4, user.continueNum);
        Assert.Equal(StaticData.Instance.GetVipInfo(1).changeTimes, user.changeTime);
        Assert.True(TimeUtil.IsSameDay(user.lastLoginTime));
        // The renewal sends user.devices exactly once.
        Assert.Single(Received, "user.devices");
        // Not signed in today: the sign-in tab opens over the home screen.
        Assert.IsType<VipTeamUI>(UIManager.GetLastPanel());
        Assert.Equal(2, VipTeamUI.index);
        AssertNoErrors();
    }

    [Fact]
    public void HomeScreenShowsThePlayer()
    {
        EnterGame();

        MainUI ui = MainUI.instance;
        Assert.Equal("Ayla", Label("Level/Name/NameLabel"));
        Assert.Equal("12500", Label("Gold/LabelGold"));
        Assert.Equal("320", Label("Diamond/LabelDiamond"));
        Assert.Equal("45", Label("Heart/LabelHeart"));
        Assert.Equal("60/100", Label("Energy/LabelEnergy"));
        // One point every 300 s; the last one came 100 s before the server time.
        Assert.Matches("^3:(20|1[0-9])$", Label("Energy/LabelEnergyTime"));
        Assert.Equal(Profile.Instance.GetFormationById(1).GetFightPower().ToString(), Label("Fight/FightLabel"));
        Assert.Equal(new[] { "12", "8", "5", "3" }, new[] { ui.curLabelName0, ui.curLabelName1, ui.curLabelName2, ui.curLabelName3 }.Select(l => l.text));
        Assert.Equal("GOD_VIP_1_64", ui.vipBkg.spriteName);
        Assert.Equal("4", Label("LetterCount/LetterCountLabel"));
        Assert.Equal("1", Label("FriendCount/FriendCountLabel"));
        Assert.Null(Find("AdventureLock"));
        Assert.Null(Find("TestButton"));

        // Two energy points later the label, redrawn once a (real) second, has counted them.
        Profile.Instance.user.lastModify -= 600;
        System.Threading.Thread.Sleep(1100);
        // One frame after the sleep lets the once-a-second redraw run.
        Engine.Frame();
        Assert.Equal("62/100", Label("Energy/LabelEnergy"));

        // The group button moves the player from formation 1 to 2, and the fight power label
        // follows the new formation.
        Click("TopLeftAnchor/BtnGroup");
        Run(1);
        Assert.Equal(2, Profile.Instance.user.formationId);
        Assert.Equal(Profile.Instance.GetFormationById(2).GetFightPower().ToString(), Label("Fight/FightLabel"));
        AssertNoErrors();
    }

    /// <summary>
    /// Each row gives a home button's path and the screen type that must end up on top of the
    /// stack.
    /// </summary>
    [Theory]
    [InlineData("FunGrp/BtnAdvance", typeof(TollgateUI))]
    [InlineData("FunGrp/BtnActivity", typeof(DailyActivityUI))]
    [InlineData("FunGrp/BtnAdventure", typeof(AnotherActivityUI))]
    [InlineData("MyHomeRight/BtnHero", typeof(FightPrepareUI))]
    [InlineData("MyHomeRight/BtnEquip", typeof(PackageUI))]
    [InlineData("MyHomeRight/BtnSkill", typeof(PackageUI))]
    [InlineData("MyHomeRight/BtnIllustration", typeof(CollectionListUI))]
    [InlineData("MyHomeRight/BtnAchievement", typeof(AchieveUI))]
    [InlineData("MyHomeRight/BtnFriend", typeof(FriendUI))]
    [InlineData("LeftAnchor/BtnTransform", typeof(TransformHeroTargetListUI))]
    [InlineData("LeftAnchor/BtnStore", typeof(StoreUI))]
    [InlineData("Gold/BtnGold", typeof(StoreUI))]
    [InlineData("Diamond/BtnDiamond", typeof(StoreUI))]
    [InlineData("Energy/BtnEnergy", typeof(PopUpUI))]
    [InlineData("MessagePanel/BtnLetter", typeof(MailUI))]
    [InlineData("MessagePanel/BtnChat", typeof(AnnounceUI))]
    [InlineData("MessagePanel/BtnConfig", typeof(SystemSettingUI))]
    [InlineData("TopLeftAnchor/BtnVip", typeof(VipTeamUI))]
    [InlineData("TopLeftAnchor/Level", typeof(VipTeamUI))]
    public void HomeButtonOpensItsScreen(string button, Type screen)
    {
        EnterGame();

        Click(button);
        // Waits two for the opened screen to load before the stack is checked.
        Run(2);

        Assert.IsType(screen, UIManager.GetLastPanel());
        AssertNoErrors();
    }
}
