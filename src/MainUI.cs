/*
 * Drives the home screen: the top bar with currency, energy and badge counts, the team models, the
 * background scene, and the handling of every home button, which opens other screens or sends
 * server requests. Initialite sets up cameras, frame rate and the mail particle, takes Profile
 * data, then calls RefreshNavigate. ToggleNavigate switches between the full home view (active)
 * and a slim bar with a return button while another screen is in front. OnDataChange stores the
 * static profile and rebuilds background, team and top bar. Update redraws energy about once per
 * second, and instance is set in Initialite and cleared in Terminate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MainUI : BaseMainUI,ITransitionNone
{
    /// <summary>
    /// Shared by every method here that reads user data; OnDataChange sets it, and it stays null
    /// until then, which RefreshActor checks for.
    /// </summary>
    public static Profile profile;

    public static MainUI instance;

    protected GameObject mTeam;
    private GameObject mBackground;

    /// <summary>
    /// Particle on the letter button, created once in Initialite; SetNewItemInfo plays it only when
    /// the mailbox is nearly full.
    /// </summary>
    private ParticlesCtrl mMailEffect;

    private List<UserHeroData> heroList;

    private TeamlevelRender teamlevel;

    /// <summary>
    /// Set while the adventure refresh coroutine runs, so more taps on btnAdventure are ignored
    /// until it ends.
    /// </summary>
    private bool isRefreshingFriendBossInfo;

    private int AchieveTestIndex = 1;

    private static int usernameCnt = 80;

    /// <summary>
    /// Energy is redrawn only when more than one real-time second has passed since
    /// RefreshEneryValues last stamped mLastEnergyTime, but the login time is refreshed every
    /// frame.
    /// </summary>
    void Update()
    {
        if (Time.realtimeSinceStartup > mLastEnergyTime + 1)
        {
            RefreshEneryValues();
        }
		Profile.Instance.user.RefreshLastLoginTime ();
    }

    public bool isQuitOpen = false;
    /// <summary>
    /// Answer of the quit dialog: confirming exits the application, declining clears isQuitOpen so
    /// the dialog can be opened again.
    /// </summary>
    public void QuitConfirm(GameObject go, bool confirm)
    {
        if (confirm)
        {
            Application.Quit();
        }
        else
        {
            isQuitOpen = false;
        }
    }

    /// <summary>
    /// Applies the active flag: when active the foreground is shown and the return button hidden;
    /// otherwise the return button and title show, but the title stays hidden while the store is
    /// open. It also checks for new activity config on each call.
    /// </summary>
    public void RefreshNavigate()
    {
        SetForeGroundVisible(active);
        SetBtnReturnVisible(!active);
        ToggleTitle(!active && StoreUI.instance == null);
        AnnounceManager.isShow = active;
        RefreshTest();
        SetTreasureBtnVisible();

        StartCoroutine(CheckNewActConf());
    }

    public void SetTitle(string v)
    {
        titleLabel.text = v;
    }

    /// <summary>
    /// Shows the titleStr of the screen in front, for screens that change it after opening.
    /// </summary>
    public void SetTitle()
    {
        SetTitle(Localization.Get(UIManager.GetLastPanel().titleStr));
    }

    /// <summary>
    /// Title and heart counter share a slot: showing the title hides the heart and shifts the money
    /// bar 170 units right, hiding it puts the bar back at zero.
    /// </summary>
    public void ToggleTitle(bool v)
    {
        heart.gameObject.SetActive(!v);
        titleLabel.gameObject.SetActive(v);
        moneyBar.localPosition = v ? new Vector3(170, 0, 0) : Vector3.zero;
    }

   

    /// <summary>
    /// v is true when another screen covers the home view, so active becomes false. Only hiding
    /// with animation is delayed; showing, or any call when UIManager.skipAnim is set, refreshes at
    /// once.
    /// </summary>
    public void ToggleNavigate(bool v,bool anim) {
        active = !v;
        if (anim && !UIManager.skipAnim)
        {
            if (v)
            {
                StartCoroutine(HideMainUIEnum());
            }
            else
            {
                RefreshNavigate();
            }
        }
        else {
            RefreshNavigate();
        }
    }

    /// <summary>
    /// Waits three end-of-frame points and 0.15 seconds before hiding the home view, so the
    /// incoming screen's animation can start first.
    /// </summary>
    IEnumerator HideMainUIEnum() {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        
        yield return new WaitForSeconds(0.15f);
        RefreshNavigate();
    }

    bool isFirstOpen = true;
    public MainUI()
    {

    }
    public bool active = true;

    /// <summary>
    /// Sets up the screen: music, depth-only camera clearing, simple quality, 30 fps when the
    /// ELETRIC_STORE config flag is set and 60 otherwise, and single touch.
    /// </summary>
    protected override void Initialite()
    {
        base.Initialite();

        AudioManager.instance.Play("mainMusic");

        UIManager.RootCamera.camera.clearFlags = CameraClearFlags.Depth;
        QualitySettings.currentLevel = QualityLevel.Simple;
        Application.targetFrameRate = (Profile.Instance.localConfig.ELETRIC_STORE) ? 30 : 60;
        UICamera.mainCamera.GetComponent<UICamera>().allowMultiTouch = false;

        // Published before the mail effect and navigation are built, so code called from
        // RefreshNavigate can already reach MainUI.instance.
        instance = this;
        UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;

        // The mail effect is parented under the letter button, placed and scaled for UI space, and
        // hidden until SetNewItemInfo finds a nearly full mailbox.
        mMailEffect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_xinfengxiaoguo",true);
        mMailEffect.AddToUI(btnLetter.transform);
        mMailEffect.transform.localPosition = new Vector3(-1.4f,-0.5f,0);
        mMailEffect.transform.localScale = new Vector3(336f,470f,1);
        mMailEffect.gameObject.SetActive(false);


        teamlevel = level.gameObject.GetComponent<TeamlevelRender>();

        StaticData.Instance.LoadAllIcons();

        mTeam = ObjectUtil.Find("Team", transform).gameObject;

        // Uses the static profile when OnDataChange has already set it, otherwise the Profile
        // singleton.
        data = (profile == null) ? Profile.Instance : profile;
        // Start with the money counter showing, not the cross icon.
        ToggleCross(false);
        RefreshNavigate();

        Debug.Log(SystemInfo.deviceName);
    }

    /// <summary>
    /// Waits three seconds, then sends a stage-start request for the stage keyed 10101 in
    /// StageInfoDataDictionary.
    /// </summary>
    public System.Collections.IEnumerator initTestInBattle()
    {
        yield return new WaitForSeconds(3f);

        StageInfoData stageData = StaticData.Instance.StageInfoDataDictionary[10101];
        new RpcStagestart(stageData).GetRequest();
        
    }

    /// <summary>
    /// Copies the user's four badge counts into the four labels.
    /// </summary>
    public void RefreshBadge() 
    {
        this.curLabelName0.text = Profile.Instance.user.ibadge.ToString();
        this.curLabelName1.text = Profile.Instance.user.cbadge.ToString();
        this.curLabelName2.text = Profile.Instance.user.sbadge.ToString();
        this.curLabelName3.text = Profile.Instance.user.gbadge.ToString();
    }

    /// <summary>
    /// When not in network mode the five test buttons are hidden; their captions and selected
    /// states are set in either case, so they are right whenever the buttons show.
    /// </summary>
    void RefreshTest()
    {
        if (!RpcBase.isInNet) 
        {
            testButton.gameObject.SetActive(false);
            testButton2.gameObject.SetActive(false);
            testButton3.gameObject.SetActive(false);
            testButton4.gameObject.SetActive(false);
            testButton5.gameObject.SetActive(false);
        }

        testButton.text = (Scene.useAlphaBlend) ? "AlphaBlend" : "AlphaTest";
        testButton.selected = Scene.useAlphaBlend;
        testButton2.text = "精力钻石";
        testButton3.text = "场景特效";
        testButton3.selected = Scene.useSceneEffect;
        testButton4.text = "预实例化";
        testButton4.selected = ResMgr.preInstanceAsset;
        testButton5.selected = FightMain.preLoadEffect;
    }

    /// <summary>
    /// The cross icon and the money counter use the same place, so exactly one of them is shown.
    /// </summary>
    public void ToggleCross(bool v) {
        this.curCrossIcon.gameObject.SetActive(v);
        this.curMoney.gameObject.SetActive(!v);
    }

    public void RefreshSound()
    {

    }

    /// <summary>
    /// Destroys the background scene and clears the static instance so other screens stop using a
    /// closed MainUI.
    /// </summary>
    protected override void Terminate()
    {
        base.Terminate();
        if (mBackground != null)
        {
            Destroy(mBackground);
        }
        instance = null;

    }

    /// <summary>
    /// Dispatches each home button by comparing the clicked object with each button in turn; the
    /// first match wins and the rest are skipped.
    /// </summary>
    protected override void ButtonClickHandler(GameObject go)
    {
        if (go == testButton.gameObject)
        {
            // Test buttons flip global render and preload switches; the alpha blend button redraws
            // its caption through RefreshTest.
            Scene.useAlphaBlend = !Scene.useAlphaBlend;
            RefreshTest();
        }
        else if (go == testButton2.gameObject)
        {
            // Sends four test requests with the current user's id, differing only in the key
            // parameter, without waiting for the replies.
            Hashtable headers = new Hashtable();
            headers.Add("Host", "testserver.example");

            new WWW("http://testserver.example/?act=Test.god&key=12&login=" + profile.user.id, null, headers);
            new WWW("http://testserver.example/?act=Test.god&key=1&login=" + profile.user.id, null, headers);
            new WWW("http://testserver.example/?act=Test.god&key=2&login=" + profile.user.id, null, headers);
            new WWW("http://testserver.example/?act=Test.god&key=3&login=" + profile.user.id, null, headers);

        }
        else if (go == testButton3.gameObject)
        {
            testButton3.selected = !testButton3.selected;
            Scene.useSceneEffect = testButton3.selected;
        }
        else if (go == testButton4.gameObject)
        {
            testButton4.selected = !testButton4.selected;
            ResMgr.preInstanceAsset = testButton4.selected;
        }
        else if (go == testButton5.gameObject)
        {
            testButton5.selected = !testButton5.selected;
            FightMain.preLoadEffect = testButton5.selected;
        }
        else if (go == btnAdvance.gameObject)
        {
            UIManager.Open<TollgateUI>();
        }
        else if (go == btnHero.gameObject)
        {
            FightPrepareUI.isPackage = true;
            FightPrepareUI.playMode = BattleMode.NONE;

            UIManager.Open<FightPrepareUI>();
        }
        else if (go == btnVip.gameObject)
        {
            VipTeamUI.index = 0;
            UIManager.Open<VipTeamUI>();
        }
        else if (go == btnGroup.gameObject)
        {
            // Formation switching is refused while any team model is still playing its change
            // animation.
            foreach (UIModelLoader ui in team.GetChildrenComponents<UIModelLoader>())
            {
                if (ui.isPlayChangeAnim)
                    return;
            }
            // Cycles the formation id 1, 2, 3, then back to 1: from 3 the increment gives 4, which
            // is reset to 1.
            profile.user.formationId++;

            if (profile.user.formationId > 3)
            {
                profile.user.formationId = 1;
            }
            
            RefreshActor();
        }
        else if (go == btnActivity.gameObject)
        {
            if (Profile.Instance.subSystemOpened(SubSystem.WorldBoss))
            {
                UIManager.Open<DailyActivityUI>(); 
            }
            else 
            {
                TipsManager.ShowTips(CommonTipsType.Text,Profile.Instance.subSystemWarning(SubSystem.WorldBoss),btnActivity.gameObject);
            }
        }
        else if (go == btnReturn.gameObject)
        {
            // A disabled return button ignores clicks.
            if (!btnReturn.enabled) {
                return;
            }


            //处理btnReturn 跳转到HomeLike会出现的问题，tricky
            if (PackageUI.instance != null)
            {
                // Each open screen that must tidy up before going home gets TaskBeforeReturnHome;
                // FightPrepareUI is skipped while HeroInfoUI is open and AchieveUI while StoreUI
                // is open.
                PackageUI.instance.TaskBeforeReturnHome();
            }

            if (FightPrepareUI.instance != null && HeroInfoUI.instance == null)
            {
                FightPrepareUI.instance.TaskBeforeReturnHome();
            }
            if (CollectionListUI.instance != null)
            {
                CollectionListUI.instance.TaskBeforeReturnHome();
            }
            if (AchieveUI.instance != null && StoreUI.instance == null)
            {
                AchieveUI.instance.TaskBeforeReturnHome();
            }

            if (FriendUI.instance)
                FriendUI.instance.TaskBeforeReturnHome();
            //处理结束
            UIManager.Close(UIManager.UIBaseList[UIManager.UIBaseList.Count - 1]);
        }
        else if (go == btnEquip.gameObject)
        {
            PackageUI _packageUI = UIManager.Open<PackageUI>();
            _packageUI.InitData(0);

        }
        else if (go == btnAchievement.gameObject)
        {
            UIManager.Open<AchieveUI>();
        }
        else if (go == btnSkill.gameObject)
        {
            PackageUI _packageUI = UIManager.Open<PackageUI>();
            _packageUI.InitData(1);
        }
        else if (go == btnLetter.gameObject)
        {
            // The mail list is fetched first when there are new mails or replies, or when it was
            // never fetched (lastModify 0) but mail exists; otherwise MailUI opens on the cached
            // list.
            int newMails = Profile.Instance.newMailNumber;
            int newReplys = Profile.Instance.newFSMailNumber;

            if (newMails > 0 || newReplys > 0 || (RpcGetusermail.lastModify == 0 && (Profile.Instance.allMailNum > 0 || Profile.Instance.allMailFSNum > 0)))
            {
                CoroutineUtil.Instance.StartCoroutine(new RpcGetusermail().GetRequestEnum());
            }
            else
            {
                UIManager.Open<MailUI>();
            }
        }
        else if (go == btnConfig.gameObject)
        {
            UIManager.Open<SystemSettingUI>();
        }
        else if (go == btnTransform.gameObject)
        {
            if (Profile.Instance.subSystemOpened(SubSystem.HeroTransform))
            {
                UIManager.Open<TransformHeroTargetListUI>();
            }
            else
            {
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.HeroTransform), btnTransform.gameObject);
            }
        }
        else if (go == btnStore.gameObject)
        {
            UIManager.Open<StoreUI>();
        }
        else if (go == btnChat.gameObject)
        {
			UIManager.Open<AnnounceUI>();
        }
        else if(go == btnIllustration.gameObject)
        {
            UIManager.Open<CollectionListUI>();
        }
        else if(go == btnFriend.gameObject)
        {
            // Recommended friends are refetched when none are cached or more than 6*60*60 = 21600
            // has passed since applyLastModify; otherwise new friend requests trigger a friend
            // list fetch, and with neither the friend screen opens directly.
            if (Profile.Instance.userRecommendFriendData.Count == 0
                || TimeUtil.GetNowInt() - RpcGetrecomfriend.applyLastModify > 6 * 60 * 60)
            {
                CoroutineUtil.Instance.StartCoroutine(new RpcGetrecomfriend().GetRequestEnum());
            }
            else if (Profile.Instance.newFriendNumber > 0)
            {
                CoroutineUtil.Instance.StartCoroutine(new RpcGetuserfriend().GetRequestEnum());
            }
            else
            {
                UIManager.Open<FriendUI>();
            }
        }
		else if (go == level.gameObject) {
			VipTeamUI.index = 1;
			UIManager.Open<VipTeamUI>();
		} 
        else if(go == btnAdventure.gameObject)
        {
            if (isRefreshingFriendBossInfo == true)//正在刷新
            {
                return;
            }
            if (Profile.Instance.subSystemOpened(SubSystem.Adventure))
            {
                //再请求一遍，更新
                isRefreshingFriendBossInfo = true;
                // The refresh runs on Main.instance rather than on this screen, and
                // isRefreshingFriendBossInfo stays set until it ends.
                Main.instance.StartCoroutine(RefreshFriendBossInfo());
                
            }
            else
            {
                TipsManager.ShowTips(CommonTipsType.Text, Profile.Instance.subSystemWarning(SubSystem.Adventure), btnAdventure.gameObject);
            }

        }
        else if (go == btnEnergy.gameObject)
        {
            profile.BuyFullEnergy();
        }
        else if (go == btnGold.gameObject)
        {
            // Gold and diamond buttons open the store on their tab, or just switch the tab when
            // the store is already open.
            if (StoreUI.instance == null)
            {
                UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Golden;
            }
            else 
            {
                if (StoreUI.instance.currentSelectIndex != StoreType.Golden)
                {
                    StoreUI.instance.currentSelectIndex = StoreType.Golden;
                }
            }
            
        }
        else if (go == btnDiamond.gameObject)
        {
            if (StoreUI.instance == null)
            {
                UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
            }
            else
            {
                if (StoreUI.instance.currentSelectIndex != StoreType.Diamond)
                {
                    StoreUI.instance.currentSelectIndex = StoreType.Diamond;
                }
            } 
        }
        else if (go == btnTreasure.gameObject)
        {
            // When the treasure event is closed a popup explains it and the button is hidden
            // again.
            if (TreasureUI.IsOpen())
            {
                UIManager.Open<TreasureUI>();
            }
            else
            {
                UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("Treasure_ErrorTime"));
                SetTreasureBtnVisible();
            }
        }
        else if (go == btnLoginAward.gameObject)
        {
            UIManager.Open<LoginAwardUI>();
        }
    }

    /// <summary>
    /// Waits for the friend boss data, opens the adventure screen, then keeps the busy flag 0.2
    /// seconds longer so taps during the opening are still ignored.
    /// </summary>
    IEnumerator RefreshFriendBossInfo()
    {
        yield return CoroutineUtil.Instance.StartCoroutine(profile.RefreshFriendBossInfo());
        UIManager.Open<AnotherActivityUI>();
        yield return new WaitForSeconds(0.2f);

        isRefreshingFriendBossInfo = false;

    }

    //好友table
    void ApplyFriendShip()
    {
        //check friend num
        if (Profile.Instance.userFriendData.Count >= UserFriendDataBase.MAX_NUM)
        {

            UIManager.Open<PopUpUI>().SetPopUI(1, string.Format(Localization.Get("friendUI_overFlow"), UserFriendDataBase.MAX_NUM));
            return;
        }

        StartCoroutine(RpcRequestFriend());
    }

    /// <summary>
    /// Sends a friend request built from the current user's id and name.
    /// </summary>
    IEnumerator RpcRequestFriend()
    {
        RpcRequestfriend rpc = new RpcRequestfriend(profile.user.id, profile.user.name);
        Debug.Log("RpcRequestFriend this.userID = " + profile.user.id);
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
    }

    IEnumerator RequestFriendship(int friend_id)
    {
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcSendfriendship(friend_id.ToString(), false).GetRequestEnum());
    }

    IEnumerator  RequestDeleteFriend(int friend_id)
     {
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcDeletefriend(friend_id.ToString()).GetRequestEnum());
    }





    /// <summary>
    /// Id of the background now loaded; a request for the same id does nothing.
    /// </summary>
    string backgroundAssetId = null;
    /// <summary>
    /// Loads the background scene once and sets it up for the home view. Renderers are sorted by
    /// local z and given render queues from 2000 upward, except those using Unlit/Texture:
    /// renderers at z 1, -2 and 0 get 2002, 2000 and 2001.
    /// </summary>
    public IEnumerator RefreshBackground()
    {
        string assetId = "Prefabs/Model/UI_haibian";
        if (assetId == backgroundAssetId)
        {
            yield break;
        }
        backgroundAssetId = assetId;
        if (mBackground != null)
        {
            Destroy(mBackground);
        }
        // When asset bundles are in use the bundle must finish loading before the resource can be
        // instantiated.
        if (Assets.useAssetBoundle)
        {
            yield return Main.instance.StartCoroutine(ResMgr.Instance.LoadAssetBundle(assetId, false));
        }
        mBackground = Instantiate(ResMgr.Instance.LoadResAndClear(assetId, true)) as GameObject;
        mBackground.SetActive(true);
        List<Renderer> list = new List<Renderer>();
        foreach (Renderer r in mBackground.GetComponentsInChildren<Renderer>())
        {
            list.Add(r);
        }
        list.Sort(SortByZ);
        for (int i = 0; i < list.Count; ++i)
        {
            Renderer r = list[i];
            if (r.material.shader.name != "Unlit/Texture")
                r.material.renderQueue = 2000 + i;
        }
        // The scene goes on the Bkg layer, at the model camera's height and 24 units back, scaled
        // by 10.
        NGUITools.SetLayer(mBackground, LayerMask.NameToLayer("Bkg"));
        Transform trans = mBackground.transform;
        trans.localPosition = new Vector3(0, modelCamera.transform.position.y, -24);

        trans.localScale = Vector3.one * 10;
        trans.localEulerAngles = new Vector3(0, 0, 0);

        // The child named shu, if present, gets its own fixed position and rotation.
        Transform shu = mBackground.transform.FindChild("shu");
        if (shu != null)
        {
            shu.localPosition = new Vector3(-3,-0.75f,0.4f);
            shu.localEulerAngles = new Vector3(350, 337, 322);
        }

        // Particle size and speed are multiplied by 10 to match the tenfold scale of the scene.
        foreach (ParticleSystem ps in mBackground.GetComponentsInChildren<ParticleSystem>())
        {
            ps.startSize *= 10;
            ps.startSpeed *= 10;
        }            
    }

    /// <summary>
    /// Orders renderers by ascending local z for the render queue pass.
    /// </summary>
    int SortByZ(Renderer v1, Renderer v2)
    {
        Vector3 pos = v1.transform.localPosition;
        return pos.z.CompareTo(v2.transform.localPosition.z);
    }

    public void RefreshVipLevel()
    {
        Profile.SetVipLevelInfo(vipBkg, profile.user.vipLevel);
    }

    public void getAwardEvent()
    {
        RefreshUserValues();
    }
    /// <summary>
    /// Redraws name, VIP level, team level and formation caption from the profile. The formation
    /// models and fight power are rebuilt only while this object is active, but every team model
    /// still gets UpdateInfo.
    /// </summary>
    public void RefreshActor()
	{
	    if (profile == null)
	        return;
	    // Names get an @ prefix when Main.oldVersion is set, here and in RefreshUpTopUserInfo.
	    this.nameLabel.text = (Main.oldVersion ? "@" : string.Empty) + profile.user.name;
	    this.RefreshVipLevel();
        if (teamlevel)
        {
            teamlevel.SetTeamLevel((int)profile.user.godshipLevel);
        }

        btnGroup.text = string.Format(Localization.Get("fightprepare_groupName"), profile.user.formationId);

        var formeInfo = profile.GetFormationById(profile.user.formationId);
        if (formeInfo != null && base.gameObject.activeSelf)
        {
            formeInfo.CaluFriendBuffs();
			UIModelLoader.GroupChange(formeInfo, team);
		    this.fightLabel.data = formeInfo.GetFightPower();
            
        }
        foreach (GameObject gameObject in team.items)
        {
            UIModelLoader uimodelLoader = gameObject.GetComponent<UIModelLoader>();
            uimodelLoader.UpdateInfo();
        }
    }

	public void RefreshUserValues() {

        // Only Profile data has a user, so other data types leave the top bar unchanged.
        if (data is Profile)
        {
            UserData user = (data as Profile).user;
            RefreshUpTopUserInfo();
        }
    }

	/// <summary>
	/// Writes gold, diamonds, friendship points and name, then energy and badges.
	/// </summary>
	public void RefreshUpTopUserInfo() {
		if (data is Profile)
		{
			UserData user = (data as Profile).user;
            
            labelGold.data = user.gold;
			labelDiamond.data = user.cash;
			labelHeart.data = user.friendShip;
			nameLabel.text = (Main.oldVersion ? "@" : string.Empty) + user.name;           
            
            RefreshEneryValues();
            RefreshBadge();
		}
	}

	float mLastEnergyTime;
	/// <summary>
	/// Shows current over max energy and, below the cap, the time to the next change as minutes and
	/// two-digit seconds: a span of 4 minutes 7 seconds reads 4:07. At or above the cap the timer
	/// is blank.
	/// </summary>
	public void RefreshEneryValues()
	{
        UserData data = Profile.Instance.user;
		int e0 = data.GetCurEnergy();
		labelEnergy.text = e0 + "/" + data.maxEnergy;
		if (e0 >= data.maxEnergy)
		{
			labelEnergyTime.text = string.Empty;
		}
		else
		{
			TimeSpan span = data.GetEnergyChangeTime();
            labelEnergyTime.text = span.Minutes.ToString("0") + ":" + span.Seconds.ToString("00");
		}
		// Stamps the redraw time that Update checks before redrawing again.
		mLastEnergyTime = Time.realtimeSinceStartup;
	}

    /// <summary>
    /// Shows or hides the anchors and the team together; showing also refreshes team, counters,
    /// locks and the login award button, since they may have changed while hidden.
    /// </summary>
    public void SetForeGroundVisible(bool bVisible)
    {
        bottomAnchor.gameObject.SetActive(bVisible);
        rightAnchor.gameObject.SetActive(bVisible);
        leftAnchor.gameObject.SetActive(bVisible);

		this.mTeam.SetActive(bVisible);
        topLeftAnchor.gameObject.SetActive(bVisible);         
        
        if (bVisible)
        {
            RefreshActor();
            SetNewItemInfo();
            SetLock();
            SetActiveBtn();

        }
    }

    /// <summary>
    /// The message panel and the return button are never shown together.
    /// </summary>
    public void SetBtnReturnVisible(bool bVisible)
    {
        messagePanel.gameObject.SetActive(!bVisible);
        btnReturn.gameObject.SetActive(bVisible);
    }

    /// <summary>
    /// Keeps the new Profile in the static field and rebuilds background, team and top bar; data
    /// that is not a Profile sets the field to null and changes nothing else.
    /// </summary>
    protected override void OnDataChange(object data)
    {
        profile = data as Profile;
        if (profile != null)
        {
            Main.instance.StartCoroutine(RefreshBackground());
           
            RefreshActor();
            RefreshUserValues();
        }
    }

    /// <summary>
    /// The login award button sits lower, at y -250, when the treasure button is shown, and at y
    /// -156 otherwise.
    /// </summary>
    public void SetActiveBtn()
    {
        bool isLoginAwardOpen = LoginAwardUI.LoginAwardActive();
        btnLoginAward.gameObject.SetActive(isLoginAwardOpen);
        if (isLoginAwardOpen)
        {
            if (TreasureUI.IsOpen())
            {
                btnLoginAward.gameObject.transform.localPosition = new Vector3(65, -250, 0);
            }
            else
            {
                btnLoginAward.gameObject.transform.localPosition = new Vector3(65, -156, 0);
            }
        }
    }

    /// <summary>
    /// Sets every red counter on the home buttons; shown numbers are capped at 99.
    /// </summary>
    public void SetNewItemInfo()
    {	
        int achievementCount = AchievementManager.Instance.GetNewAchievementCount();
        int rewardingAchievementCount = AchievementManager.Instance.GetRewardingAchievementCount();
        int oldVTSCount = profile.GetVTSCount();

        // Before the guide reaches GUIDE_GODSHIP_AWARD, three rewarding achievements are not
        // counted, most counters stay hidden, and the achievement counter shows only when the
        // reduced rewarding count is above zero.
        if (profile.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD)
        {
            rewardingAchievementCount -= 3;   
        }

        bool newGodShipFinished = profile.user.newGuide >= UserDataBase.GUIDE_GODSHIP_AWARD;

        this.heroCount.gameObject.SetActive(Profile.Instance.newHeroCount + profile.newMusouCount > 0 && newGodShipFinished);
        this.equipCount.gameObject.SetActive(Profile.Instance.newEquipCount > 0 && newGodShipFinished);
        this.skillCount.gameObject.SetActive(Profile.Instance.newSkillCount > 0 && newGodShipFinished);
        this.collectionCount.gameObject.SetActive(Profile.Instance.totalItemInCollection > 0 && newGodShipFinished);
        this.vTSCounter.gameObject.SetActive(oldVTSCount > 0 && newGodShipFinished);
        this.activityCount.gameObject.SetActive(Profile.Instance.CalcAllActivityNum() > 0 );
        if (profile.user.newGuide < UserDataBase.GUIDE_GODSHIP_AWARD)
        {
            this.achieveCount.gameObject.SetActive((rewardingAchievementCount > 0));
        }
        else
        {
            this.achieveCount.gameObject.SetActive(achievementCount > 0 || rewardingAchievementCount > 0);
        }
        

        this.transformCount.gameObject.SetActive(Profile.Instance.newHeroMaxCount > 0);

        this.vTSCountLabel.text = oldVTSCount.ToString();
        this.heroCountLabel.text = Mathf.Min(99, profile.newHeroCount + profile.newMusouCount).ToString();
        this.equipCountLabel.text = Mathf.Min(99, Profile.Instance.newEquipCount).ToString();
        this.skillCountLabel.text = Mathf.Min(99, Profile.Instance.newSkillCount).ToString();
        this.collectionCountLabel.text = Mathf.Min(99, Profile.Instance.totalItemInCollection).ToString();
        this.activityCountLabel.text = Mathf.Min(99, Profile.Instance.CalcAllActivityNum()).ToString();

        // Achievements ready to claim take priority over merely new ones and use a different
        // background sprite.
        if (rewardingAchievementCount > 0)
        {

            this.achievementCountLabel.text = Mathf.Min(99, rewardingAchievementCount).ToString();
            this.achievementBkg.spriteName = "GOD_zjm_tubiao_jiaobiao_di_2";
        }
        else 
        {
            this.achievementCountLabel.text = Mathf.Min(99, achievementCount).ToString();
            this.achievementBkg.spriteName = "GOD_zjm_tubiao_jiaobiao_di";
        }

        this.friendCount.gameObject.SetActive(Profile.Instance.userFriendRequestData.Count > 0);
        this.friendCountLabel.text = Mathf.Min(99, Profile.Instance.userFriendRequestData.Count).ToString();
        this.transformCountLabel.text = Mathf.Min(99, Profile.Instance.newHeroMaxCount).ToString();
        // Regular mail is capped at UserMailDataBase.MAX before replies are added: with MAX at
        // least 7, 5 stored plus 2 new plus 1 new and 3 stored replies gives 7 + 4 = 11.
        int mailCount = Mathf.Min(UserMailDataBase.MAX, Profile.Instance.allMailNum + Profile.Instance.newMailNumber) + Profile.Instance.newFSMailNumber + Profile.Instance.allMailFSNum;
        this.letterCount.gameObject.SetActive(mailCount > 0);
        this.letterCountLabel.text = mailCount.ToString();

        // The mail effect plays once regular mail is within 10 of UserMailDataBase.MAX.
        if (Profile.Instance.allMailNum + Profile.Instance.newMailNumber >= UserMailDataBase.MAX - 10)
        {
            mMailEffect.gameObject.SetActive(true);
            mMailEffect.Play();
        }
        else
        {
            mMailEffect.gameObject.SetActive(false);
        }


        this.adventureCount.gameObject.SetActive(AnotherActivityUI.GetAdventureCount() > 0 && Profile.Instance.subSystemOpened(SubSystem.Adventure));
        this.adventureCountLabel.text = AnotherActivityUI.GetAdventureCount().ToString();
        
    }

    /// <summary>
    /// Closed subsystems show their lock icon and lose the zoom animation on their button.
    /// </summary>
    private void SetLock() 
    {
        bool isAdventureOpen = Profile.Instance.subSystemOpened(SubSystem.Adventure);
        bool isWorldBossOpen = Profile.Instance.subSystemOpened(SubSystem.WorldBoss);
        bool isTransformOpen = Profile.Instance.subSystemOpened(SubSystem.HeroTransform);
        
        this.adventureLock.gameObject.SetActive(!isAdventureOpen);
        this.activityLock.gameObject.SetActive(!isWorldBossOpen);
        this.transformLock.gameObject.SetActive(!isTransformOpen);
        btnAdventure.GetComponent<UIZoomButton>().enabledAnim = isAdventureOpen;
        btnActivity.GetComponent<UIZoomButton>().enabledAnim = isWorldBossOpen;
        btnTransform.GetComponent<UIZoomButton>().enabledAnim = isTransformOpen;
    }

    void SetTreasureBtnVisible()
    {
        if (TreasureUI.IsOpen())
        {
            btnTreasure.gameObject.SetActive(true);
        }
        else
        {
            btnTreasure.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the sign-in tab of VipTeamUI, never during a guide. Sign-in is due when signFlag is 0,
    /// or when it is 1 and the entry for signId needs a nonzero VIP level that the user has
    /// reached.
    /// </summary>
    public void OpenSignIn()
    {
        //引导时不出签到
        if (GuideManager.instance != null && GuideManager.instance.isGuiding)
        {
            return;
        }

        bool isSignActive = false;
        if (Profile.Instance.user.signFlag == 0)
        {
            isSignActive = true;
        }
        else if (Profile.Instance.user.signFlag == 1)
        {
            SigninInfoData info = StaticData.Instance.SignInfoDictionary[Profile.Instance.user.signId];
            if (info.vipLevel != 0 && info.vipLevel <= Profile.Instance.user.vipLevel)
            {
                isSignActive = true;
            }
        }

        if (isSignActive)
        {

            VipTeamUI.index = 2;
            UIManager.Open<VipTeamUI>();
        }
    }



    /// <summary>
    /// Fetches the activity config only when the profile reports a new one.
    /// </summary>
    IEnumerator CheckNewActConf()
    {
        if (Profile.Instance.newAct != 0)
        {
            yield return Main.instance.StartCoroutine(new RpcActconf().GetRequestEnum());
        }    
    }







}
