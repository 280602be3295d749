/*
 * Runs the login screen, which has five panels: register, login, change-server, account/server and
 * all-servers. Every button click goes to one handler, which either picks the next panel or runs
 * an action. SwitchUI starts a coroutine that slides the outgoing panel away and the incoming one
 * in over 0.5 s, then leaves at most one panel active. Registration input is checked locally
 * before the SDK register call, and each failure shows a localized tip next to the field at fault.
 * Entering the game needs the SDK login flag, fades the camera, closes this UI and starts the game
 * only when an sso value exists.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
public class LogInUI : BaseLogInUI
{
    /// <summary>
    /// Identifies the five panels; NONE (-1) matches no panel, so switching to it slides every open
    /// panel out.
    /// </summary>
    public enum SUBUI
    {
        NONE = -1,
        LoginUI_Register,
        LoginUI_Login,
        LoginUI_ChangeServer,
        LoginUI_ActServer,
        LoginUI_AllServer
    }

    /// <summary>
    /// Result of local registration checks; Error_None means the input passed, and every other
    /// value picks a tip text and a field position in register_tips.
    /// </summary>
    public enum Register_Error
    {
        Error_None,
        Error_ActLength,
        Error_ActRule,
        Error_PwdLength,
        Error_PwdRule,
        Error_PwdRepeat
    }

    /// <summary>
    /// Set by the constructor and cleared in Terminate, so it is only valid while this UI is open;
    /// server rows call back through it.
    /// </summary>
    public static LogInUI Instance;
    private UIEventListener changeActEvent;
    private UIEventListener changeServerEvent;
    private UIEventListener changeServerEvent1;

    public LogInUI()
    {
        LogInUI.Instance = this;
    }

    protected override void Initialite()
    {
        base.Initialite();
        // All three text labels share the button handler, which tells them apart by comparing the
        // clicked GameObject.
        this.changeActEvent = UIEventListener.Get(this.changeAccountText.gameObject);
        this.changeActEvent.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        this.changeServerEvent = UIEventListener.Get(this.changeServerText.gameObject);
        this.changeServerEvent.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        this.changeServerEvent1 = UIEventListener.Get(this.changeServerText1.gameObject);
        this.changeServerEvent1.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        // Every panel starts hidden; SwitchUIAnim later activates the one that is needed.
        this.register.gameObject.SetActive(false);
        this.logIn.gameObject.SetActive(false);
        this.accoutServer.gameObject.SetActive(false);
        this.allServers.gameObject.SetActive(false);
        this.changeServer.gameObject.SetActive(false);
        // Reads entry 0 of the server list, so AssetMgr must hold at least one server by now.
        this.itemList.setData(AssetMgr.instance.servers, true);
        this.serverInfo1.data = AssetMgr.instance.servers[0];
        this.serverInfo2.gameObject.SetActive(false);
        this.version.text = "v" + CurrentBundleVersion.version;
        this.serverText.text = (string)AssetMgr.instance.servers[0]["name"];
        this.changeActBtn.gameObject.SetActive(false);
        // Runs on Main's component rather than this one, and waits for the SDK login before
        // showing the change-server panel.
        Main.instance.StartCoroutine(this.startAni());
    }
    public IEnumerator startAni()
    {
        // Checks the SDK login flag once per frame and continues only after it turns true.
        while (!SDKCall.instance.hasLogined)
        {
            yield return new WaitForEndOfFrame();
        }
        // The button is shown and hidden again around the switch call, which only starts a
        // coroutine and returns at once.
        this.changeActBtn.gameObject.SetActive(true);
        this.ChangeToMainUI(Vector3.down);
        this.changeActBtn.gameObject.SetActive(false);
        yield break;
    }
    /// <summary>
    /// The change-server panel acts as the main panel; the direction sets which side it slides in
    /// from.
    /// </summary>
    public void ChangeToMainUI(Vector3 direct)
    {
        this.SwitchUI(LogInUI.SUBUI.LoginUI_ChangeServer, direct);
    }
    /// <summary>
    /// Compares the clicked object against each known button in turn, and only the first match
    /// acts; a click on any other object does nothing.
    /// </summary>
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == this.createNewBtn.gameObject)
        {
            this.SwitchUI(LogInUI.SUBUI.LoginUI_Register, Vector3.left);
        }
        else
        {
            if (gameObj == this.createNewBtn1.gameObject)
            {
                this.registerNewUser();
            }
            else
            {
                if (gameObj == this.logInBtn.gameObject)
                {
                    this.ChangeToMainUI(Vector3.right);
                }
                else
                {
                    if (gameObj == this.enterGameBtn.gameObject)
                    {
                        // Clicks before the SDK login finishes are ignored, so the game cannot be
                        // entered without an account.
                        if (!SDKCall.instance.hasLogined)
                        {
                            return;
                        }
                        // NONE slides all open panels out. The camera then fades from 0 to 1 over
                        // 0.5 s, and Close runs when the fade ends.
                        this.SwitchUI(LogInUI.SUBUI.NONE, Vector3.down);
                        CameraFade.Instance.Fade(0f, 1f, 0.5f, new Action(this.Close));
                    }
                    else
                    {
                        if (gameObj == this.enterGameBtn1.gameObject)
                        {
                            if (!SDKCall.instance.hasLogined)
                            {
                                return;
                            }
                            this.SwitchUI(LogInUI.SUBUI.NONE, Vector3.down);
                            CameraFade.Instance.Fade(0f, 1f, 0.5f, new Action(this.Close));
                        }
                        else
                        {
                            if (gameObj == this.changeServerText.gameObject)
                            {
                                this.SwitchUI(LogInUI.SUBUI.LoginUI_AllServer, Vector3.left);
                            }
                            else
                            {
                                if (gameObj == this.changeServerText1.gameObject)
                                {
                                    this.SwitchUI(LogInUI.SUBUI.LoginUI_AllServer, Vector3.left);
                                }
                                else
                                {
                                    if (gameObj == this.changeAccountText.gameObject)
                                    {
                                        this.SwitchUI(LogInUI.SUBUI.LoginUI_Login, Vector3.left);
                                    }
                                    else
                                    {
                                        if (gameObj == this.closeButton.gameObject)
                                        {
                                            this.ChangeToMainUI(Vector3.right);
                                        }
                                        else
                                        {
                                            if (gameObj == this.closeButton1.gameObject)
                                            {
                                                this.ChangeToMainUI(Vector3.right);
                                            }
                                            else
                                            {
                                                if (gameObj == this.closeButton2.gameObject)
                                                {
                                                    this.SwitchUI(LogInUI.SUBUI.LoginUI_Login, Vector3.right);
                                                }
                                                else
                                                {
                                                    // Only logs the user out through the SDK; this
                                                    // handler switches no panel.
                                                    if (gameObj == this.changeActBtn.gameObject)
                                                    {
                                                        SDKCall.instance.logout();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Resizes the background every frame to cover the screen at a 960x640 design ratio, scaled by
    /// the root camera's orthographic size.
    /// </summary>
    private void Update()
    {
        if (UIManager.RootCamera != null)
        {
            // Example with an orthographic size of 1: at 1136x640, h/640 = 1 and w/960 ≈ 1.183, so
            // num ≈ 1.183. The background becomes 1136 wide and ceil(757.3) = 758 tall, filling
            // the width and cropping the height.
            float num = Mathf.Max((float)Screen.height / 640f, (float)Screen.width / 960f) / ((float)Screen.height / 640f) * UIManager.RootCamera.camera.orthographicSize;
            this.bG.width = Mathf.CeilToInt(960f * num);
            this.bG.height = Mathf.CeilToInt(640f * num);
        }
    }
    public void Close()
    {
        UIManager.ToggleUICamera(true);
        UIManager.Close(this);
        // Without an sso value the UI still closes, but the game coroutine is not started.
        if (string.IsNullOrEmpty(SDKCall.instance.sso))
            return;
        Main.instance.StartCoroutine(Main.instance.StartGame());
    }

    protected override void Terminate()
    {
        base.Terminate();
        LogInUI.Instance = null;
    }
    /// <summary>
    /// Maps a panel enum to its Transform; NONE gets null, so in SwitchUIAnim no panel counts as
    /// the target.
    /// </summary>
    protected Transform GetUI(LogInUI.SUBUI v)
    {
        switch (v)
        {
            case LogInUI.SUBUI.LoginUI_Register:
                return this.register;
            case LogInUI.SUBUI.LoginUI_Login:
                return this.logIn;
            case LogInUI.SUBUI.LoginUI_ActServer:
                return this.accoutServer;
            case LogInUI.SUBUI.LoginUI_AllServer:
                return this.allServers;
            case LogInUI.SUBUI.LoginUI_ChangeServer:
                return this.changeServer;
        }
        return null;
    }
    /// <summary>
    /// Runs on this component, so the transition stops if this object is destroyed or disabled.
    /// </summary>
    public void SwitchUI(LogInUI.SUBUI value, Vector3 direct)
    {
        base.StartCoroutine(this.SwitchUIAnim(value, direct));
    }
    /// <summary>
    /// One transition: each active panel other than the target tweens out, and an inactive target
    /// tweens in. After 0.5 s only the target stays active. A target that was already active is not
    /// moved.
    /// </summary>
    private IEnumerator SwitchUIAnim(LogInUI.SUBUI value, Vector3 direct)
    {
        Transform trans = this.GetUI(value);
        Transform[] list = new Transform[]
        {
            this.register,
            this.logIn,
            this.accoutServer,
            this.allServers,
            this.changeServer
        };
        // Example with direct = left: the outgoing panel goes from 0 to (-width, 0, 0), and the
        // incoming one starts at (+width, 0, 0) and moves to 0.
        foreach (Transform transform in list)
        {
            if (transform.gameObject.activeSelf && transform != trans)
            {
                // The outgoing panel is reset to the origin first, so the tween always starts from
                // the centre even if an earlier tween was interrupted.
                transform.transform.localPosition = Vector3.zero;
                iTween.MoveTo(transform.gameObject, iTween.Hash(new object[]
                {
                    "islocal",
                    true,
                    "position",
                    direct * (float)Screen.width,
                    "time",
                    0.5f,
                    "easeType",
                    iTween.EaseType.easeInOutCirc
                }));
            }
            else
            {
                if (!transform.gameObject.activeSelf && transform == trans)
                {
                    transform.gameObject.SetActive(true);
                    // The login panel's close button shows only after an SDK login, so the login
                    // panel cannot be left before one.
                    if (value == LogInUI.SUBUI.LoginUI_Login )
                    {
                        if(SDKCall.instance.hasLogined)
                        {
                            closeButton1.gameObject.SetActive(true);
                        }else
                        {
                            closeButton1.gameObject.SetActive(false);
                        }
                    }
                    // The incoming panel starts one screen width on the side opposite to the slide
                    // direction.
                    transform.transform.localPosition = -direct * (float)Screen.width;
                    iTween.MoveTo(transform.gameObject, iTween.Hash(new object[]
                    {
                        "islocal",
                        true,
                        "position",
                        Vector3.zero,
                        "time",
                        0.5f,
                        "easeType",
                        iTween.EaseType.easeInOutCirc
                    }));
                }
            }
        }
        // The UI camera is off for the whole tween, matching the 0.5 s wait below, and is turned
        // back on once the panels settle.
        UIManager.ToggleUICamera(false);
        yield return new WaitForSeconds(0.5f);
        // Deactivates every panel except the target, including panels still moving off screen.
        // With NONE, all panels end inactive.
        Transform[] array2 = list;
        for (int j = 0; j < array2.Length; j++)
        {
            Transform transform2 = array2[j];
            transform2.gameObject.SetActive(transform2 == trans);
        }
        UIManager.ToggleUICamera(true);
        yield break;
    }
    /// <summary>
    /// Accepts three account forms: 11 digits with at least one non-zero, an email address, or 6–20
    /// letters, digits and underscores starting with a letter.
    /// </summary>
    protected Register_Error verifyInputAccout(string str)
    {
        // A null or empty account skips every check and is reported as a length error.
        if (str != null && string.Empty != str)
        {
            // An 11-digit string that fails the number pattern is not rejected here; it goes on to
            // the email and name checks.
            if (str.Length == 11)
            {
                string pattern = "^[0-9]*[1-9][0-9]*$";
                if (Regex.IsMatch(str, pattern))
                {
                    return Register_Error.Error_None;
                }
            }
            if (str.Contains("@"))
            {
                string pattern = @"^[\w-]+(\.[\w-]+)*@[\w-]+(\.[\w-]+)+$";
                if (Regex.IsMatch(str, pattern))
                {
                    return Register_Error.Error_None;
                }
                return Register_Error.Error_ActRule;
            }
            else
            {
               
                // Examples: "user_01" gives Error_None, while "1user1" has the right length but
                // starts with a digit, so it gives Error_ActRule.
                if (str.Length >= 6 && str.Length <= 20)
                {
                    if ((str[0] <= 'Z' && str[0] >= 'A') || (str[0] >= 'a' && str[0] <= 'z'))
                    {
                        string pattern = "^[A-Za-z][A-Za-z0-9_]*$";
                        if (Regex.IsMatch(str, pattern))
                        {
                            return Register_Error.Error_None;
                        }
                    }
                    return Register_Error.Error_ActRule;
                }
            }
        }
        // Reached for null, empty, or non-email input outside 6–20 characters, e.g. "abc" or a
        // 21-character name.
        return Register_Error.Error_ActLength;
    }
    /// <summary>
    /// The password must be 6–20 ASCII letters or digits. Example: "abc_123" gives Error_PwdRule
    /// because of the underscore, and "abc" gives Error_PwdLength.
    /// </summary>
    protected Register_Error verifyInputPwd(string str)
    {
        if (str.Length >= 6 && str.Length <= 20)
        {
            string pattern = "^[A-Za-z0-9]+$";
            if (Regex.IsMatch(str, pattern))
            {
                return Register_Error.Error_None;
            }
            return Register_Error.Error_PwdRule;
        }
        return Register_Error.Error_PwdLength;
    }
    /// <summary>
    /// Checks in order: account, then password, then that the confirmation matches. Only the first
    /// failure is shown as a tip.
    /// </summary>
    private void registerNewUser()
    {
        Register_Error register_Error = this.verifyInputAccout(this.input2.value);
        if (register_Error == Register_Error.Error_None)
        {
            Register_Error register_Error2 = this.verifyInputPwd(this.input3.value);
            if (register_Error2 == Register_Error.Error_None)
            {
                // The confirmation is compared only after the password itself has passed, so a bad
                // password never reports a mismatch.
                if (this.input3.value == this.input4.value)
                {
                    // Hides the tip panel before calling the SDK, so an earlier error is not left
                    // on screen.
                    this.loginTips.gameObject.transform.parent.gameObject.SetActive(false);
                    SDKCall.instance.register(this.input2.value,this.input3.value);
                }
                else
                {
                    this.register_tips(Register_Error.Error_PwdRepeat);
                }
            }
            else
            {
                this.register_tips(register_Error2);
            }
        }
        else
        {
            this.register_tips(register_Error);
        }
    }
    /// <summary>
    /// Picks the localized message for the error and moves the tip panel to the height of the
    /// offending field's grandparent. Error_None leaves the text null, so nothing is shown.
    /// </summary>
    private void register_tips(Register_Error er)
    {
        string text = null;
        float y = 0f;
        switch (er)
        {
            case Register_Error.Error_ActLength:
                text = Localization.Get("LoginUI_RegisterError_ActLength");
                y = this.input2.gameObject.transform.parent.transform.parent.transform.localPosition.y;
                break;
            case Register_Error.Error_ActRule:
                text = Localization.Get("LoginUI_RegisterError_ActRule");
                y = this.input2.gameObject.transform.parent.transform.parent.transform.localPosition.y;
                break;
            case Register_Error.Error_PwdLength:
                text = Localization.Get("LoginUI_RegisterError_PwdLength");
                y = this.input3.gameObject.transform.parent.transform.parent.transform.localPosition.y;
                break;
            case Register_Error.Error_PwdRule:
                text = Localization.Get("LoginUI_RegisterError_PwdRule");
                y = this.input3.gameObject.transform.parent.transform.parent.transform.localPosition.y;
                break;
            case Register_Error.Error_PwdRepeat:
                text = Localization.Get("LoginUI_RegisterError_PwdRepeat");
                y = this.input4.gameObject.transform.parent.transform.parent.transform.localPosition.y;
                break;
        }
        if (text != null)
        {
            this.loginTips.gameObject.transform.parent.gameObject.SetActive(true);
            this.loginTips.text = text;
            // Only the y coordinate changes; the tip panel's x and z stay as they are.
            this.loginTips.gameObject.transform.parent.transform.localPosition = new Vector3(this.loginTips.gameObject.transform.parent.transform.localPosition.x, y, this.loginTips.gameObject.transform.parent.transform.localPosition.z);
        }
    }

    public string GetInputAct()
    {
        return this.input.value;
    }

    public string GetInputPwd()
    {
        return this.input1.value;
    }
    /// <summary>
    /// Copies the registered account and password into the login fields, then slides to the login
    /// panel.
    /// </summary>
    public void AfterRegisterHandler()
    {
        this.input.value = input2.value;
        this.input1.value = input3.value;
        this.SwitchUI(LogInUI.SUBUI.LoginUI_Login, Vector3.left);
    }
    /// <summary>
    /// Saves the login fields under the PlayerPrefs keys "act" and "pwd", switches to the
    /// account/server panel, and shows the first server's name again.
    /// </summary>
    public void LocalSaveActPwd()
    {
        Debug.Log("loginToServer");
        PlayerPrefs.SetString("act", this.input.value);
        PlayerPrefs.SetString("pwd", this.input1.value);
		this.SwitchUI(SUBUI.LoginUI_ActServer,Vector3.right);
        this.accountText.text = this.input.value;
        this.serverText.text = (string)AssetMgr.instance.servers[0]["name"];
    }

    public void setServerName(string name)
    {
        serverText.text = name;
        this.serverText1.text = name;
    }

    /// <summary>
    /// Returns an empty string when nothing has been saved under "act".
    /// </summary>
    public string GetLocalAct()
    {
        return PlayerPrefs.GetString("act", "");
    }

    public string GetLocalPwd()
    {
        return PlayerPrefs.GetString("pwd", "");
    }
}
