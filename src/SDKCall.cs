using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's side of the platform SDK. It sits on the "SDK" object next to SDK, calls the SDK's
/// Try* methods and listens on SDK.dispatcher for the answers. Sign-in starts when LogInUI is up:
/// a saved account and password (LogInUI.GetLocalAct/GetLocalPwd) sign in at once, otherwise the
/// login form is shown and its LogInBtn signs in with the typed ones. A purchase answered paid is
/// reported to the server with the second RpcRecharge step.
/// </summary>
public class SDKCall : MonoBehaviour
{
    public static SDKCall instance;

    public bool hasLogined;

    /// <summary>
    /// Session token of the signed-in account; StartGame sends it with RpcLogin as klsso.
    /// </summary>
    public string sso;

    /// <summary>
    /// The platform's id of the signed-in account, sent with RpcLogin as klperson.
    /// </summary>
    public string person;

    /// <summary>
    /// Purchases handed to the store and not yet settled.
    /// </summary>
    public List<PurchaseItem> purchases = new List<PurchaseItem>();

    void Awake()
    {
        instance = this;
        SDK.dispatcher.AddEventListener(SDKEvent.LOGIN, LoginHandler);
        SDK.dispatcher.AddEventListener(SDKEvent.REGISTER, RegisterHandler);
        SDK.dispatcher.AddEventListener(SDKEvent.LOGOUT, LogoutHandler);
        SDK.dispatcher.AddEventListener(SDKEvent.PURCHASE, PurchaseHandler);
    }

    void Start()
    {
        LogInUI ui = LogInUI.Instance;
        // Added after the screen's own handler, which has already moved on to the server panel.
        UIEventListener.Get(ui.logInBtn.gameObject).onClick += LogInBtnHandler;
        ui.input.value = ui.GetLocalAct();
        ui.input1.value = ui.GetLocalPwd();
        if (ui.GetInputAct() != string.Empty && ui.GetInputPwd() != string.Empty)
        {
            SDK.TryLogin(ui.GetInputAct(), ui.GetInputPwd());
        }
        else
        {
            ui.SwitchUI(LogInUI.SUBUI.LoginUI_Login, Vector3.left);
        }
    }

    void OnDestroy()
    {
        SDK.dispatcher.RemoveEventListener(SDKEvent.LOGIN, LoginHandler);
        SDK.dispatcher.RemoveEventListener(SDKEvent.REGISTER, RegisterHandler);
        SDK.dispatcher.RemoveEventListener(SDKEvent.LOGOUT, LogoutHandler);
        SDK.dispatcher.RemoveEventListener(SDKEvent.PURCHASE, PurchaseHandler);
    }

    private void LogInBtnHandler(GameObject go)
    {
        SDK.TryLogin(LogInUI.Instance.GetInputAct(), LogInUI.Instance.GetInputPwd());
    }

    private static bool Succeeded(Hashtable data)
    {
        return Convert.ToInt32(data["code"]) == 0;
    }

    private void LoginHandler(BaseEvent e)
    {
        Hashtable data = ((SDKEvent)e).data;
        if (!Succeeded(data))
        {
            Debug.LogWarning("SDK login failed: " + data["msg"]);
            // A refused sign-in brings the login form back.
            if (LogInUI.Instance != null)
                LogInUI.Instance.SwitchUI(LogInUI.SUBUI.LoginUI_Login, Vector3.left);
            return;
        }
        sso = (string)data["sso"];
        person = (string)data["person"];
        hasLogined = true;
        if (LogInUI.Instance != null)
            LogInUI.Instance.LocalSaveActPwd();
    }

    private void RegisterHandler(BaseEvent e)
    {
        Hashtable data = ((SDKEvent)e).data;
        if (!Succeeded(data))
        {
            Debug.LogWarning("SDK register failed: " + data["msg"]);
            return;
        }
        if (LogInUI.Instance != null)
            LogInUI.Instance.AfterRegisterHandler();
    }

    private void LogoutHandler(BaseEvent e)
    {
        hasLogined = false;
        sso = null;
        person = null;
        if (LogInUI.Instance != null)
            LogInUI.Instance.SwitchUI(LogInUI.SUBUI.LoginUI_Login, Vector3.left);
    }

    /// <summary>
    /// The SDK has no logout call, so signing out is done here as the SDK's logout answer would.
    /// </summary>
    public void logout()
    {
        LogoutHandler(null);
    }

    public void register(string act, string pwd)
    {
        SDK.TryRegister(act, pwd);
    }

    public void purchase(GoodsInfoData goods, string orderId, int count, int price, string name)
    {
        purchases.Add(new PurchaseItem(goods, orderId, count, price, name));
        SDK.TryPurchase(goods.productId, orderId);
    }

    public PurchaseItem getPurByOrder(string orderId)
    {
        foreach (PurchaseItem item in purchases)
        {
            if (item.orderId == orderId)
                return item;
        }
        return null;
    }

    /// <summary>
    /// A paid order is reported with RpcRecharge(goods, orderId), whose reply grants the goods and
    /// drops the pending purchase; an unpaid one is dropped here.
    /// </summary>
    private void PurchaseHandler(BaseEvent e)
    {
        Hashtable data = ((SDKEvent)e).data;
        PurchaseItem item = getPurByOrder((string)data["orderId"]);
        if (item == null)
            return;
        if (Succeeded(data))
        {
            Main.instance.StartCoroutine(new RpcRecharge(item.goods, item.orderId).GetRequestEnum());
        }
        else
        {
            Debug.LogWarning("SDK purchase not paid: " + item.orderId);
            purchases.Remove(item);
        }
    }

    public void setRoleInfo()
    {
        UserData user = Profile.Instance.user;
        PlatformSDK.SetRoleInfo(user.id, user.name, user.godshipLevel, Profile.Instance.serverId);
    }

    public void showFloatButton(bool show)
    {
        PlatformSDK.ShowFloatButton(show);
    }

    public void showUserCenter()
    {
        PlatformSDK.ShowUserCenter();
    }
}
