/// <summary>
/// Binds the treasure panel's widgets to the public fields after loading a layout prefab.
/// Initialite loads the asset named by assetId, or the default TreasureUI prefab when assetId is
/// null, then finds every field by a path below this transform. It then passes control to the base
/// initialisation. The fields form an Accumulate group of four cells with a progress bar, three
/// challenge buttons, award-log and description buttons, a BattleSkip label, a Dropout group of
/// eight cells, an Exchange row and a few standalone labels. Each of the five buttons that is found
/// gets a click listener, and all of them route to the same ButtonClickHandler.
/// </summary>
public class BaseTreasureUI : UIBase
{
    /// <summary>
    /// Root group of the four accumulate cells, Cell0 to Cell3. Every field from frame to
    /// starCount3 belongs to one of those cells, and the progress bar follows them.
    /// </summary>
    public UIGroup accumulate;
    /// <summary>
    /// The unsuffixed fields, frame through starCount, all come from accumulate Cell0, and getIcon
    /// is that cell's GetIcon node.
    /// </summary>
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UISprite getIcon;
    public UILabel strengthenLevel;
    public UnityEngine.Transform star;
    public UILabel starCount;
    /// <summary>
    /// A suffix does not name a cell here. frame1 through starCount1 are read from Cell3, and that
    /// cell's icon is stored in getIcon3, whose node is named GetIcon3.
    /// </summary>
    public UISprite frame1;
    public UISprite getIcon3;
    public UISprite collectionTag1;
    public UILabel collectionTip1;
    public UILabel numCount1;
    public UILabel strengthenLevel1;
    public UnityEngine.Transform star1;
    public UILabel starCount1;
    /// <summary>
    /// frame2 through starCount2 and getIcon2 come from Cell2. This is the only accumulate group
    /// whose suffix matches its cell index.
    /// </summary>
    public UISprite frame2;
    public UISprite getIcon2;
    public UISprite collectionTag2;
    public UILabel collectionTip2;
    public UILabel numCount2;
    public UILabel strengthenLevel2;
    public UnityEngine.Transform star2;
    public UILabel starCount2;
    /// <summary>
    /// frame3 through starCount3 come from Cell1, whose icon node GetIcon1 is stored in getIcon1.
    /// Counting from Cell0, the field suffixes therefore run blank, 3, 2, 1 against cells 0, 3, 2,
    /// 1.
    /// </summary>
    public UISprite frame3;
    public UISprite getIcon1;
    public UISprite collectionTag3;
    public UILabel collectionTip3;
    public UILabel numCount3;
    public UILabel strengthenLevel3;
    public UnityEngine.Transform star3;
    public UILabel starCount3;
    /// <summary>
    /// The slider and its foreground sprite sit under Accumulate but outside its four cells.
    /// </summary>
    public UISlider progressBar;
    public UISprite foreground;
    public UIZoomButton awardLog;
    public UIEventListener awardLogListener;
    public UIZoomButton btnChallenge1;
    public UIEventListener btnChallenge1Listener;
    /// <summary>
    /// Each challenge button has children named Labelbtn and NeedItem. labelbtn, labelbtn1 and
    /// labelbtn2 belong to BtnChallenge1, 2 and 3, and needItem, needItem1 and needItem2 follow the
    /// same one-step offset.
    /// </summary>
    public UILabel labelbtn;
    public UISprite needItem;
    public UIZoomButton btnChallenge2;
    public UIEventListener btnChallenge2Listener;
    public UILabel labelbtn1;
    public UISprite needItem1;
    public UIZoomButton btnChallenge3;
    public UIEventListener btnChallenge3Listener;
    public UILabel labelbtn2;
    public UISprite needItem2;
    public UIZoomButton btnDes;
    public UIEventListener btnDesListener;
    public UISprite battleSkip;
    /// <summary>
    /// label1 is the BattleSkip label. Do not confuse it with label11, which is the Label1 node of
    /// the Exchange row.
    /// </summary>
    public UILabel label1;
    public UnityEngine.Transform container;
    /// <summary>
    /// Root of the eight dropout cells, Cell0 to Cell7. Fields frame4 to starCount11 hold their
    /// widgets, numbered independently of the cell index.
    /// </summary>
    public UIGroup dropout;
    /// <summary>
    /// frame4 through starCount4 are read from Dropout Cell2.
    /// </summary>
    public UISprite frame4;
    public UISprite collectionTag4;
    public UILabel collectionTip4;
    public UILabel numCount4;
    public UILabel strengthenLevel4;
    public UnityEngine.Transform star4;
    public UILabel starCount4;
    /// <summary>
    /// The frame5 and frame6 groups are Dropout Cell0 and Cell1. They bind only frame, count, star
    /// and star count, with no collection info, strengthen level or icon.
    /// </summary>
    public UISprite frame5;
    public UILabel numCount5;
    public UnityEngine.Transform star5;
    public UILabel starCount5;
    public UISprite frame6;
    public UILabel numCount6;
    public UnityEngine.Transform star6;
    public UILabel starCount6;
    /// <summary>
    /// From frame7 on, the dropout cells are bound in descending order: frame7 is Cell7, frame8 is
    /// Cell6, frame9 is Cell5, frame10 is Cell4 and frame11 is Cell3. collectionTag, collectionTip
    /// and strengthenLevel use suffixes 5 to 9 for those same cells, while numCount, star and
    /// starCount use 7 to 11.
    /// </summary>
    public UISprite frame7;
    public UISprite collectionTag5;
    public UILabel collectionTip5;
    public UILabel numCount7;
    public UILabel strengthenLevel5;
    public UnityEngine.Transform star7;
    public UILabel starCount7;
    public UISprite frame8;
    public UISprite collectionTag6;
    public UILabel collectionTip6;
    public UILabel numCount8;
    public UILabel strengthenLevel6;
    public UnityEngine.Transform star8;
    public UILabel starCount8;
    public UISprite frame9;
    public UISprite collectionTag7;
    public UILabel collectionTip7;
    public UILabel numCount9;
    public UILabel strengthenLevel7;
    public UnityEngine.Transform star9;
    public UILabel starCount9;
    public UISprite frame10;
    public UISprite collectionTag8;
    public UILabel collectionTip8;
    public UILabel numCount10;
    public UILabel strengthenLevel8;
    public UnityEngine.Transform star10;
    public UILabel starCount10;
    public UISprite frame11;
    public UISprite collectionTag9;
    public UILabel collectionTip9;
    public UILabel numCount11;
    public UILabel strengthenLevel9;
    public UnityEngine.Transform star11;
    public UILabel starCount11;
    /// <summary>
    /// label11, needNum and needItem3 form the Exchange row, found under the Exchange node.
    /// </summary>
    public UILabel label11;
    public UILabel needNum;
    public UISprite needItem3;
    public UILabel dropoutTxt;
    public UILabel accumulateNum;
    public UIGroup awardsTexts;
    public UILabel titleName;
    /// <summary>
    /// The order of steps matters. The prefab load comes first, then every lookup, and the base
    /// call comes last.
    /// </summary>
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        var trans = this.transform;
        // The load must come before the lookups, because each Find below searches beneath trans by
        // a fixed path. Any prefab named by assetId therefore needs the same node paths as the
        // default TreasureUI layout. The meaning of the final false argument is not shown here.
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/TreasureUI" : this.assetId, trans, false);
        // Each Find call resolves a slash-separated path relative to trans, so renaming or moving
        // a node in the prefab breaks the matching field.
        this.accumulate = ObjectUtil.Find<UIGroup>("Accumulate/Accumulate", trans);
        this.frame = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell0/Frame", trans);
        this.collectionTag = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell0/CollectionInfo/CollectionTag",
            trans);
        this.collectionTip = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell0/CollectionInfo/CollectionTip",
            trans);
        this.numCount = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell0/NumCount", trans);
        this.getIcon = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell0/GetIcon", trans);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell0/StrengthenLevel", trans);
        this.star = ObjectUtil.Find<UnityEngine.Transform>("Accumulate/Accumulate/Cell0/Star", trans);
        this.starCount = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell0/Star/StarCount", trans);
        // The source switches to Cell3 here, not Cell1, which matches the field mapping described
        // on the frame1 declaration.
        this.frame1 = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell3/Frame", trans);
        this.getIcon3 = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell3/GetIcon3", trans);
        this.collectionTag1 =
            ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell3/CollectionInfo/CollectionTag", trans);
        this.collectionTip1 =
            ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell3/CollectionInfo/CollectionTip", trans);
        this.numCount1 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell3/NumCount", trans);
        this.strengthenLevel1 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell3/StrengthenLevel", trans);
        this.star1 = ObjectUtil.Find<UnityEngine.Transform>("Accumulate/Accumulate/Cell3/Star", trans);
        this.starCount1 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell3/Star/StarCount", trans);
        this.frame2 = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell2/Frame", trans);
        this.getIcon2 = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell2/GetIcon2", trans);
        this.collectionTag2 =
            ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell2/CollectionInfo/CollectionTag", trans);
        this.collectionTip2 =
            ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell2/CollectionInfo/CollectionTip", trans);
        this.numCount2 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell2/NumCount", trans);
        this.strengthenLevel2 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell2/StrengthenLevel", trans);
        this.star2 = ObjectUtil.Find<UnityEngine.Transform>("Accumulate/Accumulate/Cell2/Star", trans);
        this.starCount2 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell2/Star/StarCount", trans);
        this.frame3 = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell1/Frame", trans);
        this.getIcon1 = ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell1/GetIcon1", trans);
        this.collectionTag3 =
            ObjectUtil.Find<UISprite>("Accumulate/Accumulate/Cell1/CollectionInfo/CollectionTag", trans);
        this.collectionTip3 =
            ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell1/CollectionInfo/CollectionTip", trans);
        this.numCount3 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell1/NumCount", trans);
        this.strengthenLevel3 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell1/StrengthenLevel", trans);
        this.star3 = ObjectUtil.Find<UnityEngine.Transform>("Accumulate/Accumulate/Cell1/Star", trans);
        this.starCount3 = ObjectUtil.Find<UILabel>("Accumulate/Accumulate/Cell1/Star/StarCount", trans);
        this.progressBar = ObjectUtil.Find<UISlider>("Accumulate/ProgressBar", trans);
        this.foreground = ObjectUtil.Find<UISprite>("Accumulate/ProgressBar/Foreground", trans);
        this.awardLog = ObjectUtil.Find<UIZoomButton>("AwardLog", trans);
        // A listener is attached only when the lookup yields a button. Otherwise awardLogListener
        // keeps whatever value it had before.
        if (this.awardLog != null)
        {
            // NGUI's UIEventListener.Get returns the listener component on the button's
            // GameObject. Assigning onClick with = replaces any click delegate already set on it
            // instead of adding to it.
            this.awardLogListener = UIEventListener.Get(this.awardLog.gameObject);
            // All five buttons share ButtonClickHandler. NGUI passes the clicked GameObject to it,
            // so any per-button behaviour depends on that argument.
            this.awardLogListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }

        this.btnChallenge1 = ObjectUtil.Find<UIZoomButton>("BtnChallenge1", trans);
        if (this.btnChallenge1 != null)
        {
            this.btnChallenge1Listener = UIEventListener.Get(this.btnChallenge1.gameObject);
            this.btnChallenge1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }

        // The label and item lookups sit outside the null check, so they are attempted even when
        // BtnChallenge1 itself was not found.
        this.labelbtn = ObjectUtil.Find<UILabel>("BtnChallenge1/Labelbtn", trans);
        this.needItem = ObjectUtil.Find<UISprite>("BtnChallenge1/NeedItem", trans);
        this.btnChallenge2 = ObjectUtil.Find<UIZoomButton>("BtnChallenge2", trans);
        if (this.btnChallenge2 != null)
        {
            this.btnChallenge2Listener = UIEventListener.Get(this.btnChallenge2.gameObject);
            this.btnChallenge2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }

        this.labelbtn1 = ObjectUtil.Find<UILabel>("BtnChallenge2/Labelbtn", trans);
        this.needItem1 = ObjectUtil.Find<UISprite>("BtnChallenge2/NeedItem", trans);
        this.btnChallenge3 = ObjectUtil.Find<UIZoomButton>("BtnChallenge3", trans);
        if (this.btnChallenge3 != null)
        {
            this.btnChallenge3Listener = UIEventListener.Get(this.btnChallenge3.gameObject);
            this.btnChallenge3Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }

        this.labelbtn2 = ObjectUtil.Find<UILabel>("BtnChallenge3/Labelbtn", trans);
        this.needItem2 = ObjectUtil.Find<UISprite>("BtnChallenge3/NeedItem", trans);
        // Unlike the other top-level nodes, this path begins with a lowercase letter. It has to
        // match the node name as spelled in the prefab.
        this.btnDes = ObjectUtil.Find<UIZoomButton>("btnDes", trans);
        if (this.btnDes != null)
        {
            this.btnDesListener = UIEventListener.Get(this.btnDes.gameObject);
            this.btnDesListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }

        // BattleSkip and Container are single nodes at the top level of the prefab. No listener is
        // attached to either of them.
        this.battleSkip = ObjectUtil.Find<UISprite>("BattleSkip", trans);
        this.label1 = ObjectUtil.Find<UILabel>("BattleSkip/Label1", trans);
        this.container = ObjectUtil.Find<UnityEngine.Transform>("Container", trans);
        this.dropout = ObjectUtil.Find<UIGroup>("Dropout", trans);
        this.frame4 = ObjectUtil.Find<UISprite>("Dropout/Cell2/Frame", trans);
        this.collectionTag4 = ObjectUtil.Find<UISprite>("Dropout/Cell2/CollectionInfo/CollectionTag", trans);
        this.collectionTip4 = ObjectUtil.Find<UILabel>("Dropout/Cell2/CollectionInfo/CollectionTip", trans);
        this.numCount4 = ObjectUtil.Find<UILabel>("Dropout/Cell2/NumCount", trans);
        this.strengthenLevel4 = ObjectUtil.Find<UILabel>("Dropout/Cell2/StrengthenLevel", trans);
        this.star4 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell2/Star", trans);
        this.starCount4 = ObjectUtil.Find<UILabel>("Dropout/Cell2/Star/StarCount", trans);
        // Dropout Cell0 and Cell1 bind no CollectionInfo or StrengthenLevel nodes, matching their
        // shorter field groups.
        this.frame5 = ObjectUtil.Find<UISprite>("Dropout/Cell0/Frame", trans);
        this.numCount5 = ObjectUtil.Find<UILabel>("Dropout/Cell0/NumCount", trans);
        this.star5 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell0/Star", trans);
        this.starCount5 = ObjectUtil.Find<UILabel>("Dropout/Cell0/Star/StarCount", trans);
        this.frame6 = ObjectUtil.Find<UISprite>("Dropout/Cell1/Frame", trans);
        this.numCount6 = ObjectUtil.Find<UILabel>("Dropout/Cell1/NumCount", trans);
        this.star6 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell1/Star", trans);
        this.starCount6 = ObjectUtil.Find<UILabel>("Dropout/Cell1/Star/StarCount", trans);
        // From here the dropout cells are read from Cell7 down to Cell3, continuing the descending
        // order.
        this.frame7 = ObjectUtil.Find<UISprite>("Dropout/Cell7/Frame", trans);
        this.collectionTag5 = ObjectUtil.Find<UISprite>("Dropout/Cell7/CollectionInfo/CollectionTag", trans);
        this.collectionTip5 = ObjectUtil.Find<UILabel>("Dropout/Cell7/CollectionInfo/CollectionTip", trans);
        this.numCount7 = ObjectUtil.Find<UILabel>("Dropout/Cell7/NumCount", trans);
        this.strengthenLevel5 = ObjectUtil.Find<UILabel>("Dropout/Cell7/StrengthenLevel", trans);
        this.star7 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell7/Star", trans);
        this.starCount7 = ObjectUtil.Find<UILabel>("Dropout/Cell7/Star/StarCount", trans);
        this.frame8 = ObjectUtil.Find<UISprite>("Dropout/Cell6/Frame", trans);
        this.collectionTag6 = ObjectUtil.Find<UISprite>("Dropout/Cell6/CollectionInfo/CollectionTag", trans);
        this.collectionTip6 = ObjectUtil.Find<UILabel>("Dropout/Cell6/CollectionInfo/CollectionTip", trans);
        this.numCount8 = ObjectUtil.Find<UILabel>("Dropout/Cell6/NumCount", trans);
        this.strengthenLevel6 = ObjectUtil.Find<UILabel>("Dropout/Cell6/StrengthenLevel", trans);
        this.star8 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell6/Star", trans);
        this.starCount8 = ObjectUtil.Find<UILabel>("Dropout/Cell6/Star/StarCount", trans);
        this.frame9 = ObjectUtil.Find<UISprite>("Dropout/Cell5/Frame", trans);
        this.collectionTag7 = ObjectUtil.Find<UISprite>("Dropout/Cell5/CollectionInfo/CollectionTag", trans);
        this.collectionTip7 = ObjectUtil.Find<UILabel>("Dropout/Cell5/CollectionInfo/CollectionTip", trans);
        this.numCount9 = ObjectUtil.Find<UILabel>("Dropout/Cell5/NumCount", trans);
        this.strengthenLevel7 = ObjectUtil.Find<UILabel>("Dropout/Cell5/StrengthenLevel", trans);
        this.star9 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell5/Star", trans);
        this.starCount9 = ObjectUtil.Find<UILabel>("Dropout/Cell5/Star/StarCount", trans);
        this.frame10 = ObjectUtil.Find<UISprite>("Dropout/Cell4/Frame", trans);
        this.collectionTag8 = ObjectUtil.Find<UISprite>("Dropout/Cell4/CollectionInfo/CollectionTag", trans);
        this.collectionTip8 = ObjectUtil.Find<UILabel>("Dropout/Cell4/CollectionInfo/CollectionTip", trans);
        this.numCount10 = ObjectUtil.Find<UILabel>("Dropout/Cell4/NumCount", trans);
        this.strengthenLevel8 = ObjectUtil.Find<UILabel>("Dropout/Cell4/StrengthenLevel", trans);
        this.star10 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell4/Star", trans);
        this.starCount10 = ObjectUtil.Find<UILabel>("Dropout/Cell4/Star/StarCount", trans);
        this.frame11 = ObjectUtil.Find<UISprite>("Dropout/Cell3/Frame", trans);
        this.collectionTag9 = ObjectUtil.Find<UISprite>("Dropout/Cell3/CollectionInfo/CollectionTag", trans);
        this.collectionTip9 = ObjectUtil.Find<UILabel>("Dropout/Cell3/CollectionInfo/CollectionTip", trans);
        this.numCount11 = ObjectUtil.Find<UILabel>("Dropout/Cell3/NumCount", trans);
        this.strengthenLevel9 = ObjectUtil.Find<UILabel>("Dropout/Cell3/StrengthenLevel", trans);
        this.star11 = ObjectUtil.Find<UnityEngine.Transform>("Dropout/Cell3/Star", trans);
        this.starCount11 = ObjectUtil.Find<UILabel>("Dropout/Cell3/Star/StarCount", trans);
        // Exchange/Label1 goes into label11, not label1, which already holds BattleSkip/Label1.
        this.label11 = ObjectUtil.Find<UILabel>("Exchange/Label1", trans);
        this.needNum = ObjectUtil.Find<UILabel>("Exchange/NeedNum", trans);
        this.needItem3 = ObjectUtil.Find<UISprite>("Exchange/NeedItem", trans);
        this.dropoutTxt = ObjectUtil.Find<UILabel>("DropoutTxt", trans);
        this.accumulateNum = ObjectUtil.Find<UILabel>("AccumulateNum", trans);
        this.awardsTexts = ObjectUtil.Find<UIGroup>("AwardsTexts", trans);
        this.titleName = ObjectUtil.Find<UILabel>("Title/TitleName", trans);
        // The base runs only after every lookup, so all fields above are already assigned when it
        // starts. Moving this call earlier would run it before those assignments.
        base.Initialite(buttonType, tips);
    }
}
