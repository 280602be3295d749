/*
 * A settings panel that loads the local config into five open/close checkbox pairs and a graphics
 * tab group, then writes user changes back. Initialite sets up the tabs and shows or hides
 * controls depending on whether FightMain.Instance exists and on the VIP level. It then subscribes
 * the checkbox handlers and calls ReadClientConfigData last. ReadClientConfigData sets bSave, so
 * only changes made after loading are persisted. CheckBoxChangeEvent and the graphics branch of
 * TabClickHandler both save through clientRecordConfigData. ButtonClickHandler closes the panel,
 * redeems a CD key through an RPC coroutine, opens the SDK user center or opens the nickname
 * dialog.
 */
using UnityEngine;

public class SystemSettingUI : BaseSystemSettingUI, IForward, IModal
{
    #region 界面组件变量
    // 界面组件变量
    private UICheckBoxExt cbOpen_music, cbClose_music;
    private UICheckBoxExt cbOpen_soundEffect, cbClose_soundEffect;
    private UICheckBoxExt cbOpen_autoSkill, cbClose_autoSkill;
    private UICheckBoxExt cbOpen_heroEffect, cbClose_heroEffect;
    private UICheckBoxExt cbOpen_ele, cbClose_ele;
    #endregion
    /// <summary>
    /// Stays false while ReadClientConfigData pushes stored values into the controls, so those
    /// assignments don't trigger saves or side effects; it is set true once loading finishes.
    /// </summary>
    bool bSave = false;
    public SystemSettingUI():base()
    {
    }

    #region 界面初始化与销毁
    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void Initialite()
    {
		base.Initialite();
		
		btnUserCenter.text = Localization.Get("systemSetting_userCenter");
        // The user center button is hidden in both cases; the FightMain check below repeats the
        // same call.
        btnUserCenter.gameObject.SetActive(false);
        if(FightMain.Instance != null)
        {
            btnUserCenter.gameObject.SetActive(false);
        }
		
		input.defaultText = 	Localization.Get("systemSetting_inputCDKey");
		tabs.SetSelected(0);
		cDKeyPanel.gameObject.SetActive(false);
		// Both tab groups share one handler, which tells them apart by the content argument.
		tabs.onContentClick += TabClickHandler;
        graphicsTabs.onContentClick += TabClickHandler;

        // Both VIP background sprites open the same top-up prompt.
        UIEventListener.Get(radioBG1.gameObject).onClick = vipHandler;
        UIEventListener.Get(radioBG.gameObject).onClick = vipHandler;
        panel3.gameObject.SetActive(false);

        fightNoLabel.text = Localization.Get("systemSetting_dontOpen");
        modifyNoLabel.text = Localization.Get("systemSetting_dontOpen");
        // With no FightMain.Instance, the graphics quality panels and rename button are shown;
        // otherwise they are hidden and the two "don't open" labels take their place.
        if (FightMain.Instance == null)
        {
            fightNoLabel.gameObject.SetActive(false);
            highPanel.gameObject.SetActive(true);
            middlePanel.gameObject.SetActive(true);
            lowPanel.gameObject.SetActive(true);
            graphicsTabs.gameObject.SetActive(true);
            btnModifyName.gameObject.SetActive(true);
            modifyNoLabel.gameObject.SetActive(false);
        }
        else
        {
            fightNoLabel.gameObject.SetActive(true);
            highPanel.gameObject.SetActive(false);
            middlePanel.gameObject.SetActive(false);
            lowPanel.gameObject.SetActive(false);
            graphicsTabs.gameObject.SetActive(false);
            btnModifyName.gameObject.SetActive(false);
            modifyNoLabel.gameObject.SetActive(true);
        }
        setVipData();

        // Each of these objects must carry a UICheckBoxExt, otherwise the subscriptions below
        // throw a NullReferenceException.
        cbOpen_music = checkBoxOpen1.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbClose_music = checkBoxClose1.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbOpen_soundEffect = checkBoxOpen2.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbClose_soundEffect = checkBoxClose2.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbOpen_autoSkill = checkBoxOpen.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbClose_autoSkill = checkBoxClose.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbOpen_heroEffect = checkBoxOpen3.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbClose_heroEffect = checkBoxClose3.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbOpen_ele = eleOpen.gameObject.transform.GetComponent<UICheckBoxExt>();
        cbClose_ele = eleClose.gameObject.transform.GetComponent<UICheckBoxExt>();

        cbOpen_music.onStateChange += CheckBoxChangeEvent;
        cbClose_music.onStateChange += CheckBoxChangeEvent;
        cbOpen_soundEffect.onStateChange += CheckBoxChangeEvent;
        cbClose_soundEffect.onStateChange += CheckBoxChangeEvent;
        cbOpen_autoSkill.onStateChange += CheckBoxChangeEvent;
        cbClose_autoSkill.onStateChange += CheckBoxChangeEvent;
        cbOpen_heroEffect.onStateChange += CheckBoxChangeEvent;
        cbClose_heroEffect.onStateChange += CheckBoxChangeEvent;
        cbOpen_ele.onStateChange += CheckBoxChangeEvent;
        cbClose_ele.onStateChange += CheckBoxChangeEvent;

		verLabel.text = "v"+CurrentBundleVersion.version;
        // Runs after the handlers are attached and as the last step, because it ends by enabling
        // bSave.
        ReadClientConfigData();
    }

    /// <summary>
    /// A vipLevel above 0 shows the open/close panels; 0 or below shows the VIP panels in their
    /// place.
    /// </summary>
    private void setVipData()
    {
        UserData user = Profile.Instance.user;
        if (user.vipLevel > 0)
        {
            vIPPanel.gameObject.SetActive(false);
            vIPPanel1.gameObject.SetActive(false);
            openClosePanel.gameObject.SetActive(true);
            openClosePanel1.gameObject.SetActive(true);
        }
        else
        {
            vIPPanel.gameObject.SetActive(true);
            vIPPanel1.gameObject.SetActive(true);
            openClosePanel.gameObject.SetActive(false);
            openClosePanel1.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing while FightMain.Instance exists; otherwise it opens a two-button popup whose
    /// choice goes to PopUIChooseCallBack.
    /// </summary>
    private void vipHandler(GameObject o)
    {
        if(FightMain.Instance == null)
        {
            UIManager.Open<PopUpUI>();
            PopUpUI popUI = null;
            popUI = UIManager.Get<PopUpUI>();
            popUI.SetPopUI(POP_UP_MODEL.HAVE_TWO_BUTTON,Localization.Get("systemSetting_addDiamond"),
                            null, null,PopUIChooseCallBack,null);
            popUI.SetBtnText(Localization.Get("signInUI_popUI_close"),Localization.Get("signInUI_popUI_pay"));
            popUI.SetBtnIcon(null,Const.BTN_ICON[0]);
        }
    }

    /// <summary>
    /// Only the second (pay) choice, b true, acts: it returns to the main UI and opens the store on
    /// its diamond tab; closing the popup does nothing.
    /// </summary>
    public void PopUIChooseCallBack(GameObject obj, bool b)
    {
        if(b)
        {
            UIManager.CloseToMain(1);
            UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
        }
    }

    /// <summary>
    /// 界面销毁
    /// </summary>
    protected override void Terminate()
    {
        // Handlers are detached before base.Terminate so the checkboxes stop calling back into
        // this panel.
        cbOpen_music.onStateChange -= CheckBoxChangeEvent;
        cbClose_music.onStateChange -= CheckBoxChangeEvent;
        cbOpen_soundEffect.onStateChange -= CheckBoxChangeEvent;
        cbClose_soundEffect.onStateChange -= CheckBoxChangeEvent;
        cbOpen_autoSkill.onStateChange -= CheckBoxChangeEvent;
        cbClose_autoSkill.onStateChange -= CheckBoxChangeEvent;
        cbOpen_heroEffect.onStateChange -= CheckBoxChangeEvent;
        cbClose_heroEffect.onStateChange -= CheckBoxChangeEvent;
         base.Terminate();
    }
    #endregion

    #region 界面组件事件响应
    /// <summary>
    /// 按钮事件响应
    /// </summary>
    /// <param name="gameObj"></param>单击的按钮
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if(gameObj == btnClose.gameObject)
        {
            UIManager.Close(this);
        }
		else if(btnExchange.gameObject == gameObj)
		{
			// An empty or null key only shows a reminder popup; no request is sent.
			if(input.value == null || string.Empty == input.value)
			{
				UIManager.Open<PopUpUI>();
				PopUpUI popUI = UIManager.Get<PopUpUI>();
				popUI.SetPopUI(POP_UP_MODEL.HAVE_CHOOSE,Localization.Get("systemSetting_inputCDKeyPlease"));
			}
			else
			{
                // The redemption coroutine runs on Main.instance, so it is not tied to this UI
                // object's lifetime.
                Main.instance.StartCoroutine(new RpcCdkeyaward(input.value).GetRequestEnum());		
			}
		}
        else if (btnUserCenter.gameObject == gameObj)
        {
            SDKCall.instance.showUserCenter();
        }
        else if (btnModifyName.gameObject == gameObj)
        {
            // The dialog is moved under UIManager.Forward and given its layer so it renders with
            // that layer instead of its default parent.
            UIManager.Open<NickNameUI>().setType(2);
            NickNameUI ui = UIManager.Get<NickNameUI>();
			ui.transform.parent = UIManager.Forward.transform;
            NGUITools.SetLayer(ui.gameObject, UIManager.Forward.layer);
        }
	}
	
	/// <summary>
	/// For the main tabs, index 0 shows the settings list and its scrollbar, 1 the CD-key panel and
	/// 2 panel3; any other index hides all three.
	/// </summary>
	private void TabClickHandler(UIGroup content, GameObject gameObj)
	{
		if(content == tabs)
		{
			settingPanel.gameObject.SetActive(0 == content.selectIndex);
			scrollBar.gameObject.SetActive(0 == content.selectIndex);
			cDKeyPanel.gameObject.SetActive(1 == content.selectIndex);
            panel3.gameObject.SetActive(2 == content.selectIndex);

		}
        else if (content == graphicsTabs)
        {
            // Tab changes before loading ends are ignored; afterwards the tab index is mapped back
            // to a quality value, applied live if FightMain.Instance exists, and saved.
            if (bSave == false)
                return;
            Profile.Instance.localConfig.GRAPHICS_QUALITY = getQuaByIndex(graphicsTabs.selectIndex);
            if(FightMain.Instance)
            {
                FightMain.Instance.setGraphicsQuality();
            }
            clientRecordConfigData();
        }
	}

    private void CheckBoxChangeEvent(UICheckBoxExt _checkBox, bool state)
    {
        // Sets the partner box to the opposite state, e.g. checking cbOpen_music unchecks
        // cbClose_music.
        if (_checkBox == cbOpen_music) { cbClose_music.isChecked = !state; }
        else if (_checkBox == cbClose_music) { cbOpen_music.isChecked = !state; }
        else if (_checkBox == cbOpen_soundEffect) { cbClose_soundEffect.isChecked = !state; }
        else if (_checkBox == cbClose_soundEffect) { cbOpen_soundEffect.isChecked = !state; }
        else if (_checkBox == cbClose_autoSkill) { cbOpen_autoSkill.isChecked = !state; }
        else if (_checkBox == cbOpen_autoSkill) { cbClose_autoSkill.isChecked = !state; }
        else if (_checkBox == cbClose_heroEffect) { cbOpen_heroEffect.isChecked = !state; }
        else if (_checkBox == cbOpen_heroEffect) { cbClose_heroEffect.isChecked = !state; }
        else if (_checkBox == cbOpen_ele) { cbClose_ele.isChecked = !state; }
        else if (_checkBox == cbClose_ele) { cbOpen_ele.isChecked = !state; }
        if (bSave == false)
            return;

        // Only a hero-effect change refreshes lighting, and only when FightMain.Instance exists.
        if (_checkBox == cbClose_heroEffect || _checkBox == cbOpen_heroEffect)
        {
            if (FightMain.Instance != null)
            {
                FightMain.Instance.RefreshVipLighting();
            }
        }
        // Every saved checkbox change resets the frame rate: 30 when cbOpen_ele is checked, 60
        // otherwise.
        Application.targetFrameRate = cbOpen_ele.isChecked ? 30 : 60;
        clientRecordConfigData();
    }

    /// <summary>
    /// Copies the open boxes' states into localConfig, mutes the audio manager when music is off,
    /// then persists with saveConfigInfo; the graphics tab path also calls this, so it rewrites all
    /// the checkbox settings as well.
    /// </summary>
    private void clientRecordConfigData()
    {
        Profile.Instance.localConfig.OPEN_MUSIC = cbOpen_music.isChecked;
        Profile.Instance.localConfig.OPEN_SOUND = cbOpen_soundEffect.isChecked;
        Profile.Instance.localConfig.AUTO_SKILL = cbOpen_autoSkill.isChecked;        //自动释放技能
        Profile.Instance.localConfig.HERO_EFFECT = cbOpen_heroEffect.isChecked;       //整排英雄发光设置
        Profile.Instance.localConfig.ELETRIC_STORE = cbOpen_ele.isChecked;
        AudioManager.instance.audioMgr.mute = !Profile.Instance.localConfig.OPEN_MUSIC;
        Profile.Instance.localConfig.saveConfigInfo();
    }

    private void ReadClientConfigData()
    {
        cbOpen_music.isChecked = Profile.Instance.localConfig.OPEN_MUSIC;
        cbClose_music.isChecked = !Profile.Instance.localConfig.OPEN_MUSIC;
        cbOpen_soundEffect.isChecked = Profile.Instance.localConfig.OPEN_SOUND;
        cbClose_soundEffect.isChecked = !Profile.Instance.localConfig.OPEN_SOUND;
        cbOpen_autoSkill.isChecked = Profile.Instance.localConfig.AUTO_SKILL;        //自动释放技能
        cbClose_autoSkill.isChecked = !Profile.Instance.localConfig.AUTO_SKILL;
        cbOpen_heroEffect.isChecked = Profile.Instance.localConfig.HERO_EFFECT;        //整排英雄发光设置
        cbClose_heroEffect.isChecked = !Profile.Instance.localConfig.HERO_EFFECT;
        // The stored quality is turned into a tab index with the same mapping used to save it,
        // e.g. stored 0 selects tab 1.
        graphicsTabs.selectIndex = getQuaByIndex(Profile.Instance.localConfig.GRAPHICS_QUALITY);
        cbOpen_ele.isChecked = Profile.Instance.localConfig.ELETRIC_STORE;
        cbClose_ele.isChecked = !Profile.Instance.localConfig.ELETRIC_STORE;
        // Set last, so every assignment above runs with saving disabled.
        bSave = true;
    }

    /// <summary>
    /// Swaps 0 and 1 and maps anything else to 2, e.g. 0→1, 1→0, 2→2; because of that it converts
    /// in both directions, tab index to quality and quality to tab index.
    /// </summary>
    private int getQuaByIndex(int index)
    {
        if(index == 0)
        {
            return 1;
        }
        else if(index == 1)
        {
            return 0;
        }
        return 2;
    }
    #endregion
}
