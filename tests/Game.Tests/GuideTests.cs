using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The new-player guide and, past it, the activity notice and the sign-in; the nickname
/// (free in the guide, paid from the settings); the settings with the gift code; the announcements
/// (list, item window, fly-by and the "go" jump of each row).
/// </summary>
public class GuideTests : GameTest
{
    static GuideManager Guide
    {
        get { return GuideManager.instance; }
    }

    /// <summary>
    /// Opens the settings from the home screen on the tab given (0 options, 1 gift code, 2 account).
    /// </summary>
    static void OpenSettings(int tab)
    {
        Click("MessagePanel/BtnConfig");
        Run(1);
        Click("SystemSettingUI/Tabs/Tab" + tab);
        Run(0.5f);
    }

    static void OpenRename()
    {
        OpenSettings(2);
        Click("PropertyNamePanel/BtnModifyName");
        Run(1);
    }

    /// <summary>
    /// The shipped new player (replies-new) at a guide step (past the first battle at 1) with the
    /// replies of Data/Replies/NewPlayer, text of the replies replaced in pairs.
    /// </summary>
    void ReplyNewPlayer(int newGuide, params string[] replacements)
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "Data", "Replies", "NewPlayer");
        foreach (string file in Directory.GetFiles(dir).Append(Path.Combine(AppContext.BaseDirectory, "replies-new", "user.getInfo.json")))
        {
            string text = File.ReadAllText(file).Replace("\"newGuide\": 0", "\"newGuide\": " + newGuide);
            for (int i = 0; i < replacements.Length; i += 2)
                text = text.Replace(replacements[i], replacements[i + 1]);
            Reply(Path.GetFileNameWithoutExtension(file), text);
        }
    }

    /// <summary>
    /// Does what the guide asks: taps its dialogue or its hand, names the player, and picks a chest
    /// and quits where the guide leaves the chest screen to the player (second stage).
    /// </summary>
    static void FollowGuide()
    {
        if (Find("GuideManager/Dialogue/BtnDialogue") != null)
            Click("GuideManager/Dialogue/BtnDialogue");
        else if (Find("GuideManager/BtnGuide") != null)
            Click("GuideManager/BtnGuide");
        else if (NickNameUI.instance != null)
        {
            Type("NickNameUI/TextField/Input", "Neo");
            Click("NickNameUI/BtnClose");
        }
        else if (BattleChestGet.instance != null && !GuideManager.instance.isGuiding)
            UICamera.Click((BattleChestGet.instance.waitingForClick ? BattleChestGet.instance.chests[1] : BattleChestGet.instance.quitBtn).gameObject);
        Run(1);
    }

    [Fact]
    public void NewPlayerIsGuidedFromTheNameToTheRaisedStar()
    {
        ReplyNewPlayer(1);
        EnterGame();

        // The steps as the guide writes them: the server keeps no state, so each achievement claim
        // is answered with the award of the achievement the guide points at.
        List<int> steps = new List<int> { 1 };
        for (int i = 0; i < 300 && Profile.Instance.user.newGuide < 16; i++)
        {
            int step = Profile.Instance.user.newGuide;
            if (steps.Last() != step)
                steps.Add(step);
            Reply("user.getAchieveAward", step == 6 || step == 14
                ? "{\"userItem\": [{\"itemType\": 1, \"itemId\": 102, \"itemNum\": 1}]}"
                : "{\"userItem\": [{\"itemType\": 3, \"itemId\": 412500, \"itemNum\": 1}]}");
            FollowGuide();
        }
        Run(3);

        Assert.Equal(new[] { 1, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }, steps.Concat(new[] { Profile.Instance.user.newGuide }).Distinct());
        Assert.False(GuideManager.instance.isGuiding);
        Assert.Equal("Neo", Profile.Instance.user.name);
        // Claimed four achievements, recruited, strengthened, won two stages, equipped, took the
        // team level award, put the skill on and raised a star.
        Assert.Equal(4, Count("user.getAchieveAward"));
        Assert.Equal(2, Count("user.stageEnd"));
        Assert.Equal(new[] { "user.buyItem", "user.strenHero", "user.setEquipByHeroId", "user.getGodShipAward", "user.setSkillByHeroId", "user.composeHero" },
            Received.Where(a => a == "user.buyItem" || a == "user.strenHero" || a == "user.setEquipByHeroId" || a == "user.getGodShipAward" || a == "user.setSkillByHeroId" || a == "user.composeHero"));
        Assert.Contains(Profile.Instance.userSkill, k => k.skillId == 412500 && k.heroId != 0);
        AssertNoErrors();
    }

    [Fact]
    public void SkillGuideWaitsForTheFirstSkill()
    {
        // At the skill step with the skill achievement not reached: nothing to guide, so the
        // sign-in opens as for any player past the guide.
        ReplyNewPlayer(12, "{\"id\": 1843, \"proNum\": 1, \"status\": 1, \"award\": 1}", "{\"id\": 1843, \"proNum\": 0, \"status\": 0, \"award\": 0}");
        ReplyChanged("user.cdkeyAward", "\"itemType\": 100, \"itemId\": 1, \"itemNum\": 1000", "\"itemType\": 3, \"itemId\": 412500, \"itemNum\": 1");
        EnterGame();

        Assert.False(Guide.isGuiding);
        Assert.IsType<VipTeamUI>(UIManager.GetLastPanel());
        Assert.Equal(2, VipTeamUI.index);
        Click("TopRightAnchor/BtnReturn");
        Run(1);

        // The first skill (from a gift code here) reaches the achievement: the guide takes the
        // player to claim it, then to put it on.
        OpenSettings(1);
        Type("CDKeyPanel/TextField/Input", "SKILL");
        Click("CDKeyPanel/BtnExchange");
        Run(1);
        Assert.True(Guide.isGuiding);
        Assert.Equal(12, Profile.Instance.user.newGuide);
        Click("SystemSettingUI/BtnClose");
        Run(1);
        for (int i = 0; i < 60 && Profile.Instance.user.newGuide < 14; i++)
            FollowGuide();
        Assert.Equal(14, Profile.Instance.user.newGuide);
        Assert.Contains(Profile.Instance.userSkill, k => k.skillId == 412500 && k.heroId != 0);
        AssertNoErrors();
    }

    [Fact]
    public void GuideNameIsFreeButNeedsANameTheServerTakes()
    {
        ReplyNewPlayer(1);
        EnterGame();

        Assert.True(Guide.isGuiding);
        Assert.Equal("GuideTip47", Label("GuideManager/Dialogue/Words"));
        Click("GuideManager/Dialogue/BtnDialogue");
        Run(0.5f);
        Click("GuideManager/Dialogue/BtnDialogue");
        Run(2);

        // The free name: no price, no way out but a name.
        Assert.Null(Find("NickNameUI/BtnRetName"));
        Assert.Null(Find("NickNameUI/BtnClose2"));
        Type("NickNameUI/TextField/Input", "");
        Click("NickNameUI/BtnClose");
        Run(0.5f);
        Assert.Equal("nickNameLengthAlert1", PopupText());
        Click("PopUpUI/BtnOK");
        Run(0.5f);
        // A name the server refuses keeps the window open for another.
        Reply("user.setNickName", "{\"status\": -1}");
        Type("NickNameUI/TextField/Input", "Admin");
        Click("NickNameUI/BtnClose");
        Run(1);
        Assert.Equal("nickNameLengthAlert2", PopupText());
        Assert.Equal("", Profile.Instance.user.name);
        Click("PopUpUI/BtnOK");
        Run(2);
        Assert.NotNull(NickNameUI.instance);
        Assert.Equal(1, Profile.Instance.user.newGuide);

        Reply("user.setNickName", "{}");
        Type("NickNameUI/TextField/Input", "Neo");
        Click("NickNameUI/BtnClose");
        Run(3);
        Assert.Equal("Neo", Profile.Instance.user.name);
        Assert.Equal(300, Profile.Instance.user.cash);
        Assert.Null(NickNameUI.instance);
        Assert.Equal("GuideTip49", Label("GuideManager/Dialogue/Words"));
        AssertNoErrors();
    }

    [Fact]
    public void PastTheGuideTheActivityNoticeThenTheSignInOpen()
    {
        AssetMgr.activityAnnouns = new List<ActivityNoticeData>
        {
            new ActivityNoticeData { title_1 = "Summer", title_2 = "Summer festival", content = "Double gold." },
            new ActivityNoticeData { title_1 = "Store", title_2 = "Store sale", content = "Half price." },
        };
        ReplyChanged("user.getInfo", "\"signFlag\": 1", "\"signFlag\": 0");
        EnterGame();

        Assert.False(Guide.isGuiding);
        Assert.IsType<ActivityNoticeUI>(UIManager.GetLastPanel());
        Assert.Equal("Summer festival", ActivityNoticeUI.instance.subTitle.text);
        Click("ActivityNoticeUI/GameObject/BtnToRight");
        Run(0.5f);
        Assert.Equal("Half price.", ActivityNoticeUI.instance.textField.text);
        Click("ActivityNoticeUI/GameObject/BtnClose");
        Run(1);

        Assert.IsType<VipTeamUI>(UIManager.GetLastPanel());
        Assert.Equal(2, VipTeamUI.index);
        AssertNoErrors();
    }

    [Fact]
    public void RenameFromTheSettingsCostsAHundredDiamonds()
    {
        EnterGame();
        OpenRename();

        Assert.Equal("100", Label("NickNameUI/BtnRetName/RefreshPrice"));
        Click("NickNameUI/Dice");
        // Parts of the random-name table, cut to 12 ("BraveBlueWolf" becomes "BraveBlueWol").
        Assert.Matches("^(Swift|Brave)(Red|Blue)(Fox|Wolf|Wol)$", Input("NickNameUI/TextField/Input"));
        // Spaces go and the name is cut to 12 (a wide character counts 2).
        Type("NickNameUI/TextField/Input", "Ka i");
        Assert.Equal("Kai", Input("NickNameUI/TextField/Input"));
        Type("NickNameUI/TextField/Input", "Abcdefghij龍龍");
        Assert.Equal("Abcdefghij龍", Input("NickNameUI/TextField/Input"));
        Type("NickNameUI/TextField/Input", "Kai");
        Click("NickNameUI/BtnRetName");
        Run(2);

        Assert.Null(NickNameUI.instance);
        Assert.Equal("Kai", Label("Level/Name/NameLabel"));
        Assert.Equal("220", Label("Diamond/LabelDiamond"));
        Assert.Contains("user.setNickName", Received);
        AssertNoErrors();
    }

    [Fact]
    public void RenameNeedsANameAndAHundredDiamonds()
    {
        ReplyChanged("user.getInfo", "\"cash\": 320", "\"cash\": 99");
        EnterGame();
        OpenRename();

        Type("NickNameUI/TextField/Input", "   ");
        Click("NickNameUI/BtnRetName");
        Run(0.5f);
        Assert.Equal("nickNameLengthAlert1", PopupText());
        Click("PopUpUI/BtnOK");
        Run(0.5f);

        // 99 diamonds are not enough: the recharge offer instead of the request; the window stays.
        Type("NickNameUI/TextField/Input", "Kai");
        Click("NickNameUI/BtnRetName");
        Run(0.5f);
        Assert.Equal("storeShortDiamond", PopupText());
        Assert.NotNull(NickNameUI.instance);
        Assert.DoesNotContain("user.setNickName", Received);
        Assert.Equal("Ayla", Profile.Instance.user.name);
        AssertNoErrors();
    }

    [Fact]
    public void SettingsAreKeptInTheLocalConfigAndAGiftCodeGivesItsAward()
    {
        EnterGame();
        OpenSettings(0);
        ConfigData config = Profile.Instance.localConfig;
        bool music = config.OPEN_MUSIC;

        Click(music ? "BGMPanel/CheckBoxClose" : "BGMPanel/CheckBoxOpen");
        Assert.Equal(!music, config.OPEN_MUSIC);
        Assert.Equal(music, AudioManager.instance.audioMgr.mute);
        Click("ElePanel/EleOpen");
        Assert.True(config.ELETRIC_STORE);
        Assert.Equal(30, Application.targetFrameRate);
        // Tabs low, middle, high store the qualities 1, 0, 2.
        Click("graphicsTabs/CheckBoxHigh");
        Assert.Equal(2, config.GRAPHICS_QUALITY);
        Click("graphicsTabs/CheckBoxLow");
        Assert.Equal(1, config.GRAPHICS_QUALITY);
        // VIP 1 sees the VIP options.
        Assert.NotNull(Find("AutoReleaseSkill/OpenClosePanel/CheckBoxOpen"));
        Assert.Null(Find("AutoReleaseSkill/VIPPanel"));

        Click("SystemSettingUI/Tabs/Tab1");
        Run(0.5f);
        Type("CDKeyPanel/TextField/Input", "SUMMER-2025");
        Click("CDKeyPanel/BtnExchange");
        Run(2);
        Assert.Equal(13500, Profile.Instance.user.gold);
        Assert.Equal(340, Profile.Instance.user.cash);
        Assert.Contains("user.cdkeyAward", Received);
        AssertNoErrors();
    }

    [Fact]
    public void VipOptionsOfferDiamondsToAPlayerWithoutVip()
    {
        ReplyChanged("user.getInfo", "\"vipLevel\": 1, \"ibadge\"", "\"vipLevel\": 0, \"ibadge\"");
        EnterGame();
        OpenSettings(0);

        Assert.Null(Find("AutoReleaseSkill/OpenClosePanel"));
        Assert.Null(Find("HeroGoldenEffect/OpenClosePanel"));
        Click("HeroGoldenEffect/VIPPanel/RadioBG");
        Run(0.5f);
        Assert.Equal("systemSetting_addDiamond", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);

        Assert.Null(UIManager.Get<SystemSettingUI>());
        Assert.Equal(StoreType.Diamond, StoreUI.instance.currentSelectIndex);
        AssertNoErrors();
    }

    [Theory]
    [InlineData("", "systemSetting_inputCDKeyPlease")]
    [InlineData("{\"ret\": 1, \"retmsg\": \"used\"}", "cdk_used")]
    [InlineData("{\"ret\": 2, \"retmsg\": \"expired\"}", "cdk_expired")]
    public void GiftCodeAnswersShowTheirMessage(string reply, string message)
    {
        if (reply != "")
            Reply("user.cdkeyAward", reply);
        EnterGame();
        OpenSettings(1);

        Type("CDKeyPanel/TextField/Input", reply == "" ? "" : "OLD-CODE");
        Click("CDKeyPanel/BtnExchange");
        Run(2);

        Assert.Equal(message, PopupText());
        Assert.Equal(12500, Profile.Instance.user.gold);
        Assert.Equal(reply == "" ? 0 : 1, Count("user.cdkeyAward"));
        AssertNoErrors();
    }

    const string Row = "Announ/VipContents/Contents/";

    [Fact]
    public void AnnouncementsAreListedShownAndFlownBy()
    {
        // A notice is cut into rows of two lines of 32 characters: at its one space, which the
        // break replaces, and inside its words, before an ideographic space too (no break there).
        const string notice = "亲爱的玩家：新春活动已开启，活动期间每日登录可领取礼包，连续登录 七天还可获得限定英雄，累计充值满一百元再送十连抽一次，数量有限先"
            + "到先得，活动时间为一月一日至七日，详情请见游戏内公告，祝您愉快。\u3000感谢您一直以来的支持与厚爱，我们将继续努力为您带来更好的游戏体验，祝您游戏愉快！";
        ReplyChanged("user.getInfo", "04:00.\", \"createTime\": 1749030000}", "04:00.\", \"createTime\": 1749030000},\n  {\"content\": \"" + notice + "\", \"createTime\": 1749030001}");
        EnterGame();

        // The fly-by starts with the free-text notices while the home screen is up, one notice
        // every 12 s.
        Assert.True(Profile.Instance.loopAnnoun[0].isFlyShowed);
        Assert.False(Profile.Instance.announ[0].isFlyShowed);
        Assert.True(RunUntil(() => AnnounceManager.instance.GetComponentsInChildren<AnnounceFlyRender>().Any(f => f.content2.text == "[f17d00][u]Priest[/u][-]"), 25));

        Click("MessagePanel/BtnChat");
        Run(1);
        AnnounceRender[] rows = AnnounceUI.instance.GetComponentsInChildren<AnnounceRender>();
        // The free text in a row of its own, then the hero, equip and skill notices.
        Assert.Equal(new[] { "Priest", "Gear 3", "Ice Wall" }, rows.Where(r => r.annTrans.gameObject.activeSelf).Select(r => r.content2.text.Replace("[f17d00][u]", "").Replace("[/u][-]", "")));
        Assert.Contains(notice.Replace(" ", ""), string.Concat(rows.Where(r => r.loopannTrans.gameObject.activeSelf).Select(r => r.content.text.Replace("\n", ""))));
        AnnounceRender bryn = rows.First(r => r.content2.text.Contains("Priest"));
        Assert.True(bryn.friendLabel.enabled);
        Assert.Equal("GOD_VIP_2_64", bryn.vipBkg.spriteName);
        Assert.Equal("4", bryn.starCount.text);
        // No visit of one's own notice.
        Assert.False(rows.First(r => r.content2.text.Contains("Ice Wall")).content1.GetComponent<BoxCollider>().enabled);

        UICamera.Click(bryn.content2.gameObject);
        Run(1);
        Assert.Equal(104, AnnounceItemUI.instance.heroInfo.id);
        Assert.Equal("announce_itemTitle1", AnnounceItemUI.instance.title.text);
        Click("AnnounceItemUI/BtnClose");
        Run(1);
        UICamera.Click(bryn.content1.gameObject);
        Run(1);
        Assert.Equal("friend_visit_label", PopupText());
        AssertNoErrors();
    }

    [Theory]
    [InlineData(6, 1002, typeof(StoreUI))]
    [InlineData(6, 9001, typeof(StoreUI))]
    [InlineData(6, 6001, typeof(VipTeamUI))]
    [InlineData(1, 10102, typeof(TollgateUI))]
    [InlineData(1, 90005, typeof(AnotherActivityUI))]
    [InlineData(2, 0, typeof(TowerSelectedLayerUI))]
    [InlineData(3, 0, typeof(BossUI))]
    [InlineData(4, 0, typeof(ArenaUI))]
    [InlineData(5, 0, typeof(BloodUI))]
    [InlineData(7, 0, typeof(FightPrepareUI))]
    [InlineData(8, 301, typeof(AnotherActivityUI))]
    [InlineData(9, 0, typeof(TreasureUI))]
    public void AnnouncementGoesToTheScreenOfItsType(int type, int speId, System.Type screen)
    {
        ReplyChanged("user.getInfo", "\"type\": 6, \"speId\": 1002", "\"type\": " + type + ", \"speId\": " + speId);
        EnterGame();
        Click("MessagePanel/BtnChat");
        Run(1);

        AnnounceRender bryn = AnnounceUI.instance.GetComponentsInChildren<AnnounceRender>().First(r => r.content2.text.Contains("Priest"));
        UICamera.Click(bryn.btnGet.gameObject);
        Run(2);

        Assert.Null(AnnounceUI.instance);
        Assert.IsType(screen, UIManager.GetLastPanel());
        if (screen == typeof(StoreUI))
            Assert.Equal(speId == 1002 ? StoreType.Hero : StoreType.Mystery, StoreUI.instance.currentSelectIndex);
        if (screen == typeof(VipTeamUI))
            Assert.Equal(0, VipTeamUI.index);
        AssertNoErrors();
    }
}
