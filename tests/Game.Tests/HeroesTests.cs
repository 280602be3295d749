using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Heroes and items: the hero bag and formations, hero detail and loadout, the equipment
/// and skill bags, musou, strengthen, raise star, sell, bag expansion, transform, collection, the
/// exp pool and the team level rewards, each reached from the home screen. The shipped player owns
/// heroes 1-11 (6, 7 fresh level-1 heroes, 8 strengthened, 9 and 10 maxed 4-star heroes, 11 a free
/// 5-star), equipment 1-9 (7, 8 maxed, 9 a 5-star) and skills 1-6.
/// </summary>
public class HeroesTests : GameTest
{
    static void Tap(GameObject go)
    {
        UICamera.Click(go);
        Run(1);
    }

    static void Tap(Component c)
    {
        Tap(c.gameObject);
    }

    static void TapRow(UILoopDraggablePanel list, object data)
    {
        GameObject row = list.getItem(data);
        Assert.True(row != null, "no row for " + data);
        Tap(row);
    }

    static UserHeroData Hero(int id)
    {
        return Profile.Instance.GetHeroById(id);
    }

    static UserEquipData Equip(int id)
    {
        return Profile.Instance.GetEquipById(id);
    }

    static UserSkillData Skill(int id)
    {
        return Profile.Instance.GetSkillById(id);
    }

    void Home(string button)
    {
        EnterGame();
        Click(button);
        Run(1);
    }

    /// <summary>
    /// The hero bag, then the detail screen of hero id.
    /// </summary>
    void OpenHero(int id)
    {
        Home("MyHomeRight/BtnHero");
        TapRow(FightPrepareUI.instance.heroList, Hero(id));
        Assert.Same(Hero(id), HeroInfoUI.instance.hero);
    }

    /// <summary>
    /// The equipment bag (mode 0) or the skill bag (mode 1) with item data selected.
    /// </summary>
    void OpenBagItem(int mode, Func<object> data)
    {
        Home(mode == 0 ? "MyHomeRight/BtnEquip" : "MyHomeRight/BtnSkill");
        TapRow(PackageUI.instance.elementList, data());
        Assert.Same(data(), PackageUI.instance.selectedData);
    }

    // Job: the hero bag lists the formation first, sorts the rest, swaps a hero into a formation
    // and sends the formations when it closes.
    [Fact]
    public void HeroBagPutsAHeroIntoAFormationAndSendsItOnClose()
    {
        Home("MyHomeRight/BtnHero");
        FightPrepareUI bag = FightPrepareUI.instance;
        Assert.Equal("11/50", bag.countValue.text);
        Assert.Equal(new[] { 1, 2, 3, 5, 4, 11, 10, 9, 8, 7, 6 }, bag.heroList.datas.Cast<UserHeroData>().Select(h => h.id));
        Click("PackageInfo/SortByLevel");
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 10, 9, 8, 11, 7, 6 }, bag.heroList.datas.Cast<UserHeroData>().Select(h => h.id));

        Click("LeftArea/Team/BtnTeam2");
        Assert.Equal(3, bag.curFormation.formationId);
        TapRow(bag.heroList, Hero(6));
        // The formation switch is sent before the detail screen opens.
        Assert.Single(Received, a => a == "user.setFormation");
        Tap(HeroInfoUI.instance.btnFight);
        // A second Warrior may only take the slot of the Warrior already placed.
        Assert.Equal(new[] { true, false, false }, new[] { bag.arrowTips0.enabled, bag.arrowTips1.enabled, bag.arrowTips2.enabled });
        Tap(bag.heroInfo);
        Assert.Equal(new[] { 6, 4, 5 }, bag.curFormation.GetHeros(true).Select(h => h.id));

        Tap(bag.btnTeamEffect);
        Assert.Equal("buffEffect1[ffff00]+10%[-]", Label("TeamEffectUI/DetailInfo/CurEffect/Heros/HerosEffect1"));
        Click("TeamEffectUI/DetailInfo/BtnConfirm");
        Run(1);
        Click("Top/TopRightAnchor/BtnReturn");
        Assert.True(RunUntil(() => Count("user.setFormation") == 2));
        SetformationSendBase sent = Sent<SetformationSendBase>("user.setFormation");
        Assert.Equal(new[] { "1_2_3", "2_3_4", "6_4_5" }, new[] { sent.heroId_1, sent.heroId_2, sent.heroId_3 });
        Assert.Equal(3, sent.playFormation);
        AssertNoErrors();
    }

    // Job: the detail screen swaps gear and skills on the hero and sends both when it closes; a
    // skill of a group the hero already wears replaces that one after a confirmation.
    [Fact]
    public void HeroDetailSwapsGearAndSkillsAndSendsThemOnClose()
    {
        OpenHero(1);
        Tap(HeroInfoUI.instance.weapon);
        ReplaceUI replace = ReplaceUI.instance;
        Assert.Equal(new[] { 8, 7, 6 }, replace.elementList.datas.Cast<UserEquipData>().Select(e => e.id));
        TapRow(replace.elementList, Equip(7));
        Assert.Equal("↑3", replace.diffValue1.text);
        Tap(replace.btnReplace);
        Assert.Equal(7, Hero(1).slot_1);
        Assert.Equal(0, Equip(1).heroId);

        Tap(HeroInfoUI.instance.skillInfo2);
        TapRow(ReplaceUI.instance.elementList, Skill(3));
        Tap(ReplaceUI.instance.btnReplace);
        Assert.Equal("replace_sameSkillGroup", UIManager.Get<PopUpUI>().bottomLabel.text);
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.Equal(new[] { 3, 0 }, new[] { Hero(1).pSkillId_1, Hero(1).pSkillId_2 });
        Assert.Null(ReplaceUI.instance);

        Click("Top/TopRightAnchor/BtnReturn");
        Assert.True(RunUntil(() => Received.Contains("user.setSkillByHeroId")));
        Assert.Equal(new[] { "user.setEquipByHeroId", "user.setSkillByHeroId" }, Received.Where(a => a.StartsWith("user.set")));
        AssertNoErrors();
    }

    // Job: the equipment bag lists worn items first, filters by slot and shows the chosen item.
    [Fact]
    public void EquipmentBagFiltersBySlotAndShowsTheChosenItem()
    {
        Home("MyHomeRight/BtnEquip");
        PackageUI bag = PackageUI.instance;
        Assert.Equal("9/50", bag.bagCount.text);
        Assert.Equal(new[] { 2, 1, 4 }, bag.elementList.datas.Cast<UserEquipData>().Take(3).Select(e => e.id));
        Click("ElementTypes/Tab2");
        Assert.Equal(new[] { 1, 8, 7, 6 }, bag.elementList.datas.Cast<UserEquipData>().Select(e => e.id));
        TapRow(bag.elementList, Equip(8));
        Assert.Equal("+5", bag.strengthenValue.text);
        Assert.False(bag.equipHost.gameObject.activeSelf);
        AssertNoErrors();
    }

    // Job: a musou skill put on in its detail dialog becomes the formation's musou.
    [Fact]
    public void MusouPutOnBecomesTheFormationsMusou()
    {
        Home("MyHomeRight/BtnHero");
        Click("RightArea/Tabs/Tab1");
        TapRow(FightPrepareUI.instance.heroList, Profile.Instance.GetMusouById(3002));
        Tap(MusouUI.instance.btnPutOn);
        Assert.Equal(3002, FightPrepareUI.instance.curFormation.musouSkill);
        Assert.Equal("Blessing", FightPrepareUI.instance.musouName.text);
        Click("Top/TopRightAnchor/BtnReturn");
        Assert.True(RunUntil(() => Received.Contains("user.setFormation")));
        Assert.Equal(3002, Sent<SetformationSendBase>("user.setFormation").musouSkill_1);
        AssertNoErrors();
    }

    // Job: auto-add takes only fresh level-1 heroes below 5 stars; the reply's sucNum 1 makes the
    // first source succeed, which is consumed and charged while the rest stay queued.
    [Fact]
    public void HeroStrengthenAutoAddsFreshHeroesAndAppliesTheSuccess()
    {
        OpenHero(5);
        Tap(HeroInfoUI.instance.btnEnforce);
        StrengthenHeroUI ui = StrengthenHeroUI.instance;
        Tap(ui.autoAdd);
        Assert.Equal(new[] { 7, 6 }, ui.strengthenElement.Cast<UserHeroData>().Select(h => h.id));
        Assert.Equal("500", ui.goldCoin.text);

        Tap(ui.confirm);
        Assert.True(RunUntil(() => StrengthenReportUI.instance != null));
        Assert.Equal("7_6", Sent<StrenheroSendBase>("user.strenHero").mid);
        Assert.Equal(1, Hero(5).strLevel);
        Assert.Null(Hero(7));
        Assert.Equal(12000, Profile.Instance.user.gold);
        Assert.Equal(new[] { 6 }, ui.strengthenElement.Cast<UserHeroData>().Select(h => h.id));
        AssertNoErrors();
    }

    /// <summary>
    /// Equipment 5 (2 stars) strengthened with the 1-star sources 7, 8 and 6 (200 gold and 20
    /// offset each at level 0), answered with sucNum.
    /// </summary>
    StrengthenEquipUI StrengthenEquip5(int sucNum)
    {
        Reply("user.strenEquip", "{\"sucNum\": " + sucNum + "}");
        OpenBagItem(0, () => Equip(5));
        Tap(PackageUI.instance.btnStrengthen);
        StrengthenEquipUI ui = StrengthenEquipUI.instance;
        foreach (int id in new[] { 7, 8, 6 })
            TapRow(ui.sourceList, Equip(id));
        Tap(ui.confirm);
        Assert.True(RunUntil(() => Received.Contains("user.strenEquip")));
        Assert.Equal("7_8_6", Sent<StrenequipSendBase>("user.strenEquip").mid);
        Run(12);
        return ui;
    }

    // sucNum n > 0: the sources before the n-th fail and add their offset, the n-th succeeds and
    // clears it, the ones after stay queued; each consumed source is charged.
    [Fact]
    public void StrengthenReplaysFailuresUntilTheSucceedingSource()
    {
        StrengthenEquipUI ui = StrengthenEquip5(2);
        Assert.Equal(1, Equip(5).strLevel);
        Assert.Equal(0, Equip(5).strOffset);
        Assert.Null(Equip(7));
        Assert.Null(Equip(8));
        Assert.Equal(new[] { 6 }, ui.strengthenElement.Cast<UserEquipData>().Select(e => e.id));
        Assert.Equal(12100, Profile.Instance.user.gold);
        Assert.NotNull(StrengthenReportUI.instance);
        AssertNoErrors();
    }

    // sucNum -n: n sources fail, then the lack-gold popup opens; sucNum 0: every source fails.
    [Fact]
    public void StrengthenFailuresAndTheLackOfGoldReply()
    {
        StrengthenEquipUI ui = StrengthenEquip5(-1);
        Assert.Equal("generalTip_lackGold", PopupText());
        Assert.Equal(20, Equip(5).strOffset);
        Assert.Equal(new[] { 8, 6 }, ui.strengthenElement.Cast<UserEquipData>().Select(e => e.id));
        Click("PopUpUI/BtnClose");
        Run(1);

        Reply("user.strenEquip", "{\"sucNum\": 0}");
        Tap(ui.confirm);
        Assert.True(RunUntil(() => ui.strengthenElement.Count == 0));
        Run(1);
        Assert.Equal(0, Equip(5).strLevel);
        Assert.Equal(60, Equip(5).strOffset);
        Assert.Empty(ui.strengthenElement);
        Assert.Equal(11900, Profile.Instance.user.gold);
        Assert.Null(StrengthenReportUI.instance);
        AssertNoErrors();
    }

    // Gold below the first source's cost sends nothing and leads to the gold tab of the store.
    [Fact]
    public void StrengthenWithoutTheGoldLeadsToTheGoldStore()
    {
        ReplyChanged("user.getInfo", "\"gold\": 12500", "\"gold\": 50");
        OpenBagItem(0, () => Equip(6));
        Tap(PackageUI.instance.btnStrengthen);
        TapRow(StrengthenEquipUI.instance.sourceList, Equip(7));
        Tap(StrengthenEquipUI.instance.confirm);
        Assert.Equal("generalTip_lackGold", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        Assert.Equal(StoreType.Golden, StoreUI.instance.currentSelectIndex);
        Assert.DoesNotContain("user.strenEquip", Received);
        AssertNoErrors();
    }

    // Job: two maxed heroes of one star fuse into a hero of the next star.
    [Fact]
    public void RaiseStarFusesTwoMaxedHeroes()
    {
        OpenHero(9);
        Tap(HeroInfoUI.instance.btnRaiseStar);
        RaiseHeroStarUI ui = RaiseHeroStarUI.instance;
        Assert.Equal(new[] { 10 }, ui.sourceList.datas.Cast<UserHeroData>().Select(h => h.id));
        TapRow(ui.sourceList, Hero(10));
        Assert.Equal(new[] { "50%", "50%" }, new[] { ui.prob1.text, ui.prob2.text });

        Tap(ui.confirm);
        Assert.True(RunUntil(() => HeroShowerUI.instance != null && HeroShowerUI.instance.btnClose.gameObject.activeSelf, 20));
        Tap(HeroShowerUI.instance.btnClose);
        ComposeheroSendBase sent = Sent<ComposeheroSendBase>("user.composeHero");
        Assert.Equal(new[] { 9, 10 }, new[] { sent.heroId_1, sent.heroId_2 });
        Assert.Null(Hero(9));
        Assert.Null(Hero(10));
        Assert.Equal(106, Profile.Instance.userHero.Last().heroId);
        Assert.Null(HeroInfoUI.instance);
        Assert.NotNull(FightPrepareUI.instance);
        AssertNoErrors();
    }

    // A hero in a formation, or not yet maxed, cannot raise its star.
    [Fact]
    public void RaiseStarRefusesHeroesInAFormationOrNotMaxed()
    {
        OpenHero(1);
        Tap(HeroInfoUI.instance.btnRaiseStar);
        Assert.Equal("raisestar_heroInvalidInFormation", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        Tap(HeroInfoUI.instance.btnRight);
        Assert.Same(Hero(2), HeroInfoUI.instance.hero);
        UIManager.Close<HeroInfoUI>();
        Run(1);
        TapRow(FightPrepareUI.instance.heroList, Hero(8));
        Tap(HeroInfoUI.instance.btnRaiseStar);
        Assert.Equal("raisestar_heroInvalid", PopupText());
        Assert.Null(RaiseHeroStarUI.instance);
        AssertNoErrors();
    }

    // Worn or not fully strengthened equipment is refused; the compose needs both materials, and
    // a failed one leaves the screen usable.
    [Fact]
    public void RaiseStarRefusesWornOrUnmaxedEquipmentAndOneMaterial()
    {
        OpenBagItem(0, () => Equip(1));
        Tap(PackageUI.instance.btnRaiseStar);
        Assert.Equal("raisestarEquip_withhero", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);
        TapRow(PackageUI.instance.elementList, Equip(6));
        Tap(PackageUI.instance.btnRaiseStar);
        Assert.Equal("equipPackage_cannotRaise", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);

        TapRow(PackageUI.instance.elementList, Equip(7));
        Tap(PackageUI.instance.btnRaiseStar);
        Tap(RaiseEquipStarUI.instance.confirm);
        Assert.Equal("raisestarEquip_choose", PopupText());
        Assert.DoesNotContain("user.composeEquip", Received);
        Click("PopUpUI/BtnOK");
        Run(1);

        // A compose the server answers with no data leaves the screen usable.
        Reply("user.composeEquip", "error:busy");
        RaiseEquipStarUI ui = RaiseEquipStarUI.instance;
        TapRow(ui.sourceList, ui.sourceList.datas[0]);
        Tap(ui.confirm);
        Assert.True(RunUntil(() => Received.Contains("user.composeEquip")));
        Run(1);
        Click("RpcVersionError(Clone)/BtnOK");
        Run(1);
        Assert.False(ui.isInProcessing);
        Assert.True(UIManager.RootCamera.GetComponent<UICamera>().enabled);
        Assert.NotNull(Equip(7));
        AssertNoErrors();
    }

    // Job: equipment sold for gold; the high-star warning wins over the strengthened one, and a
    // ticked "don't ask again" box stops the warnings.
    [Fact]
    public void SellingEquipmentWarnsOncePaysGoldAndDropsTheItems()
    {
        Home("MyHomeRight/BtnEquip");
        Tap(PackageUI.instance.btnSell);
        SellUI sell = SellUI.instance;
        Tap(sell.btnSell);
        Assert.Equal("sell_noTarget0", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);

        TapRow(sell.elementList, Equip(7));
        TapRow(sell.elementList, Equip(9));
        Assert.Equal("600", sell.sellValue.text);
        // A sale the server answers with no data pays nothing and keeps the items for a retry.
        Reply("user.sellEquip", "error:busy");
        Tap(sell.btnSell);
        Assert.Equal("sell_tipsStar", PopupText());
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => Received.Contains("user.sellEquip")));
        Run(1);
        Click("RpcVersionError(Clone)/BtnOK");
        Run(1);
        Assert.Equal(12500, Profile.Instance.user.gold);
        Assert.NotNull(Equip(7));
        Reply("user.sellEquip", "{}");
        Tap(sell.btnSell);
        Assert.True(RunUntil(() => Count("user.sellEquip") == 2));
        Run(1);
        Assert.Equal("7_9", Sent<SellequipSendBase>("user.sellEquip").equipIdStr);
        Assert.Null(Equip(7));
        Assert.Null(Equip(9));
        Assert.Equal(13100, Profile.Instance.user.gold);
        Assert.False(Profile.Instance.showSellPopup);

        Click("GetAwardsUI/BtnClose");
        Run(1);
        TapRow(sell.elementList, Equip(8));
        Tap(sell.btnSell);
        Assert.Null(PopupText());
        Assert.Null(Equip(8));
        AssertNoErrors();
    }

    // Heroes are decomposed into badges; the first selected hero that matches a rule picks the
    // warning, and cancelling it sends nothing.
    [Fact]
    public void DecomposingHeroesWarnsByTheFirstMatchAndPaysBadges()
    {
        Home("MyHomeRight/BtnHero");
        Click("PackageInfo/Sell");
        Run(1);
        SellUI sell = SellUI.instance;
        Assert.DoesNotContain(Hero(1), sell.elementList.datas);
        TapRow(sell.elementList, Hero(11));
        TapRow(sell.elementList, Hero(8));
        Tap(sell.btnSell);
        Assert.Equal("sell_tipsStar", PopupText());
        Click("PopUpUI/BtnClose");
        Run(1);
        Assert.DoesNotContain("user.sellHero", Received);

        TapRow(sell.elementList, Hero(11));
        Assert.Equal("5", sell.allLabelName0.text);
        Tap(sell.btnSell);
        Assert.Equal("sell_tipsStr", PopupText());
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => Hero(8) == null));
        Assert.Equal("8", Sent<SellheroSendBase>("user.sellHero").heroId);
        Assert.Equal(17, Profile.Instance.user.ibadge);
        AssertNoErrors();
    }

    // Job: with the hero bag full, the challenge first offers the expansion; expanding charges
    // the price of the bag's size and the battle goes on.
    [Fact]
    public void FullHeroBagIsExpandedBeforeTheBattle()
    {
        ReplyChanged("user.getInfo", "\"heroLimit\": 50", "\"heroLimit\": 11");
        Home("FunGrp/BtnAdvance");
        Tap(TollgateUI.instance.contentList.getItem(0).transform.Find("BtnChallenge"));
        Click("RightBottomArea/BtnAdventure");
        Run(1);
        Click("FriendsListUI/BtnChallenge");
        Run(1);
        Assert.Equal("bagLimit_tips", Label("BagLimitUI/CentralLabel"));

        Click("BagLimitUI/BtnExpand");
        Run(1);
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => Received.Contains("user.addBag")));
        Assert.Equal(1, Sent<AddbagSendBase>("user.addBag").type);
        Run(1);
        Assert.Equal(21, Profile.Instance.user.heroLimit);
        Assert.Equal(300, Profile.Instance.user.cash);
        Assert.Equal("bagLimit_expOk", PopupText());
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => Received.Contains("user.stageStart")));
        AssertNoErrors();
    }

    // The expansion price follows the bag's current size (BagInfo: 20 from 0, 40 from 60 slots).
    [Fact]
    public void BagExpansionPriceFollowsTheBagsSize()
    {
        Home("MyHomeRight/BtnSkill");
        for (int i = 0; i < 2; i++)
        {
            Tap(PackageUI.instance.btnExpand);
            Click("PopUpUI/BtnOK");
            Assert.True(RunUntil(() => Count("user.addBag") == i + 1));
            Run(1);
        }
        Assert.Equal(3, Sent<AddbagSendBase>("user.addBag").type);
        Assert.Equal(70, Profile.Instance.user.skillLimit);
        Assert.Equal(320 - 20 - 40, Profile.Instance.user.cash);
        Assert.Equal("6/70", PackageUI.instance.bagCount.text);
        AssertNoErrors();
    }

    // Without the cash for the price the charge popup opens instead of the expansion.
    [Fact]
    public void BagExpansionWithoutTheCashOffersTheCharge()
    {
        ReplyChanged("user.getInfo", "\"cash\": 320", "\"cash\": 19");
        Home("MyHomeRight/BtnHero");
        Click("PackageInfo/ExpandPackage");
        Run(1);
        Assert.Equal("storeShortDiamond", PopupText());
        Assert.DoesNotContain("user.addBag", Received);
        AssertNoErrors();
    }

    /// <summary>
    /// From the target list: target hero 112 chosen and source hero 11 (a 5-star) picked.
    /// </summary>
    static void ChooseTransform()
    {
        TapRow(TransformHeroTargetListUI.instance.heroList, StaticData.Instance.HeroInfoDataDictionary[112]);
        Tap(TransformHeroTargetListUI.instance.btnTransform);
        Tap(TransformHeroSelectUI.instance.btnSelectHero);
        TapRow(TransformHeroFromListUI.instance.list, Hero(11));
        Assert.Null(TransformHeroFromListUI.instance);
        Assert.Same(Hero(11), TransformHeroSelectUI.instance.fromhero);
    }

    // Job: a free transform of the day turns the chosen hero into the target.
    [Fact]
    public void TransformTurnsTheChosenHeroIntoTheTargetForFree()
    {
        Home("LeftAnchor/BtnTransform");
        ChooseTransform();
        Assert.Equal("2/2", TransformHeroSelectUI.instance.label2.text);
        Tap(TransformHeroSelectUI.instance.btnTransform);
        TransformheroSendBase sent = Sent<TransformheroSendBase>("user.transformHero");
        Assert.Equal(new[] { 11, 112, 0 }, new[] { sent.userHeroId, sent.heroInfoId, sent.consume });
        Assert.Equal(112, Hero(11).heroId);
        Assert.Equal(1, Profile.Instance.user.changeTime);
        Assert.Equal(320, Profile.Instance.user.cash);
        AssertNoErrors();
    }

    // Without free transforms it costs CHANGE_CONSUME cash after a confirmation.
    [Fact]
    public void TransformWithoutFreeTimesCostsCash()
    {
        ReplyChanged("user.getInfo", "\"changeTime\": 2", "\"changeTime\": 0");
        Home("LeftAnchor/BtnTransform");
        ChooseTransform();
        Tap(TransformHeroSelectUI.instance.btnTransform);
        Assert.Equal("transformTip5", PopupText());
        Click("PopUpUI/BtnOK");
        Assert.True(RunUntil(() => Received.Contains("user.transformHero")));
        Run(1);
        Assert.Equal(1, Sent<TransformheroSendBase>("user.transformHero").consume);
        Assert.Equal(310, Profile.Instance.user.cash);
        Assert.Equal(112, Hero(11).heroId);
        AssertNoErrors();
    }

    // An owned target is refused; without free times or cash the charge popup opens.
    [Fact]
    public void TransformRefusesOwnedTargetsAndShortCash()
    {
        ReplyChanged("user.getInfo", "\"changeTime\": 2", "\"changeTime\": 0", "\"cash\": 320", "\"cash\": 9");
        Home("LeftAnchor/BtnTransform");
        TransformHeroTargetListUI targets = TransformHeroTargetListUI.instance;
        TapRow(targets.heroList, StaticData.Instance.HeroInfoDataDictionary[106]);
        Tap(targets.btnTransform);
        Assert.Equal("transformTip13", PopupText());
        Click("PopUpUI/BtnOK");
        Run(1);

        ChooseTransform();
        Tap(TransformHeroSelectUI.instance.btnTransform);
        Assert.Equal("storeShortDiamond", PopupText());
        Assert.DoesNotContain("user.transformHero", Received);
        AssertNoErrors();
    }

    // Job: the collection marks owned, new and trained heroes, shows a hero's details and clears
    // the new marks on the way home.
    [Fact]
    public void CollectionShowsTheHandbookAndClearsItsNewMarksOnTheWayHome()
    {
        Home("MyHomeRight/BtnIllustration");
        Assert.Equal(1, AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, 106));
        Assert.Equal(3, AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, 103));
        Assert.Equal(0, AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, 112));
        CollectionListItemRender lancer = CollectionListUI.instance.GetComponentsInChildren<CollectionListItemRender>()
            .First(r => r.data is HeroInfoData && (r.data as HeroInfoData).id == 106);
        Tap(lancer);
        Assert.Equal("Lancer", CollectionListUI.instance.heroName.text);
        Tap(CollectionListUI.instance.btnDetail);
        Assert.NotNull(UIManager.Get<HeroDetailInfoUI>());
        Click("HeroDetailInfoUI/DetailInfo/BtnConfirm");
        Run(1);

        // Each tab shows its own first entry (musou, skills, equip, heroes again).
        System.Type[] types = { typeof(HeroInfoData), typeof(SkillInfoData), typeof(SkillInfoData), typeof(EquipInfoData) };
        foreach (int tab in new[] { 1, 2, 3, 0 })
        {
            Click("RightArea/CollectionTypes/Tab" + (tab + 1));
            Run(0.5f);
            Assert.Equal(types[tab], CollectionListUI.instance.curData?.GetType());
        }

        Click("Top/TopRightAnchor/BtnReturn");
        Assert.True(RunUntil(() => Received.Contains("user.clearMusouNew")));
        Assert.Contains("user.clearHandBookNew", Received);
        Assert.Equal(2, AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, 106));
        AssertNoErrors();
    }

    // Job: the exp pool raises the chosen hero one level while the pool holds the rest of it.
    [Fact]
    public void ExpPoolRaisesAHeroOneLevelWhileThePoolSuffices()
    {
        Home("TopLeftAnchor/Level");
        Click("topBtns/BtnExpPool");
        Run(1);
        ExpPool pool = ExpPool.instance;
        TapRow(pool.heroList, Hero(11));
        Tap(pool.upgradeBtn);
        Assert.Equal(2, Hero(11).level);
        Assert.Equal(100, Profile.Instance.ua.instExp);
        Assert.Equal("100/200", pool.scheduleText.text);

        TapRow(pool.heroList, Hero(1));
        Tap(pool.upgradeBtn);
        Assert.Single(Received, a => a == "user.addInstExp");
        Assert.Equal(20, Hero(1).level);
        AssertNoErrors();
    }

    // Job: the team level reward of the reached level is claimed once; the next one waits for
    // its level.
    [Fact]
    public void TeamLevelRewardIsClaimedWhenItsLevelIsReached()
    {
        Home("TopLeftAnchor/Level");
        TeamLevelUI team = TeamLevelUI.instance;
        Assert.True(team.btnConsumeAll.gameObject.activeSelf);
        Assert.Equal("Spirit", team.spiritName2.text);
        Tap(team.btnConsumeAll);
        Assert.Contains("user.getGodShipAward", Received);
        Assert.Equal(20, Profile.Instance.user.nextGodship);
        Assert.Equal(330, Profile.Instance.user.cash);
        Assert.Equal(2100, Profile.Instance.user.spiritNum);
        Assert.False(team.btnConsumeAll.gameObject.activeSelf);
        Assert.True(team.awardLevelTips.enabled);
        AssertNoErrors();
    }
}
