/*
 * Shows one server row, filled from a JSON node with "id", "name" and "status", where status 1
 * picks one check-mark sprite and any other value picks the other. Clicking the row stores the
 * chosen server's id and name in the profile. It then returns the open login UI to its
 * change-server panel and updates both server labels there.
 */
using SimpleJSON;
using UnityEngine;

public class ServerInfoRender : UITemplate
{
    public UISprite checkMark;
    public UILabel serverName;
    public int serverID;
    public UIZoomButton btn;
    public UIEventListener btnListener;
    protected override void Initialite()
    {
        base.Initialite();
        this.checkMark = ObjectUtil.Find("CheckMark", this.transform).GetComponent<UISprite>();
        this.serverName = ObjectUtil.Find("ServerName", this.transform).GetComponent<UILabel>();
        this.btn = ObjectUtil.Find("ZoomButton", this.transform).GetComponent<UIZoomButton>();
        // Without a zoom button no click listener is attached, so the row cannot be selected.
        if (null != this.btn)
        {
            this.btnListener = UIEventListener.Get(this.btn.gameObject);
            this.btnListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
    }
    protected override void ButtonClickHandler(GameObject go)
    {
        if (go == this.btn.gameObject)
        {
            Profile.Instance.serverId = this.serverID;
            Profile.Instance.serverName = this.serverName.text;
            // Needs LogInUI.Instance to be set, which is only true while the login UI is open.
            LogInUI.Instance.SwitchUI(LogInUI.SUBUI.LoginUI_ChangeServer, Vector3.down);
            LogInUI.Instance.setServerName(serverName.text);
        }
    }
    protected override void OnDataChange(object objData)
    {
        JSONNode jSONNode = objData as JSONNode;
        // "id" and "status" must parse as integers; int.Parse throws on any other value.
        this.serverID = int.Parse(jSONNode["id"]);
        string value = jSONNode["name"];
        int num = int.Parse(jSONNode["status"]);
        this.serverName.text = value;
        this.checkMark.spriteName = ((num == 1) ? "GOD_dljm_xin_01" : "GOD_dljm_baoman_01");
    }
}
