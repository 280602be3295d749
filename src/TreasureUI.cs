using UnityEngine;
using SimpleJSON;

/// <summary>
/// The treasure hunt event, open while the event's window (TreasureData.beginTime to endTime)
/// lasts. The award log opens TreasureLogUI; TreasureAnnounceManager flies the players' wins
/// across the screen while this screen is open.
/// </summary>
public class TreasureUI : BaseTreasureUI, IPushPanel
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate.
    /// </summary>
    public static TreasureUI instance;

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        Refresh();
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    /// <summary>
    /// The event's settings come with the other activity settings in Profile.actConf, as the
    /// continuous-login event's do. The client code does not name their key; "treasure" is this
    /// project's choice. Null when there is no such event.
    /// </summary>
    public static TreasureData GetTreasureData()
    {
        if (Profile.Instance.actConf == null)
        {
            return null;
        }
        JSONNode node = Profile.Instance.ParseActConf();
        if (node == null || node.AsObject == null || node.AsObject["treasure"] == null)
        {
            return null;
        }
        node = node["treasure"];
        TreasureData data = new TreasureData();
        data.award = node["award"];
        data.accumulateAward = node["accumulateAward"];
        data.stage = node["stage"];
        data.beginTime = node["beginTime"];
        data.endTime = node["endTime"];
        return data;
    }

    /// <summary>
    /// Open while the player has treasure data (RpcGetinfo leaves userTreasure null without it)
    /// and the event's window lasts.
    /// </summary>
    public static bool IsOpen()
    {
        TreasureData data = GetTreasureData();
        if (Profile.Instance.userTreasure == null || data == null)
        {
            return false;
        }
        int now = TimeUtil.GetNowInt();
        return int.Parse(data.beginTime) < now && int.Parse(data.endTime) > now;
    }

    /// <summary>
    /// An award's name for the treasure texts, with its amount when withNum is set, as
    /// Profile.getAwardNames writes it.
    /// </summary>
    public static string FormatAwardNameVer1(UserItemData data, bool withNum)
    {
        if (!withNum)
        {
            return data.GetName();
        }
        return string.Format(Localization.Get("alertBuyInfo"), data.itemNum, data.GetName());
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == awardLog.gameObject)
        {
            UIManager.Open<TreasureLogUI>();
        }
        else if (gameObj == btnChallenge1.gameObject || gameObj == btnChallenge2.gameObject || gameObj == btnChallenge3.gameObject)
        {
            Hunt(gameObj);
        }
    }

    /// <summary>
    /// The event's drop and accumulated awards: nothing in the code shows how TreasureData's award
    /// strings list them.
    /// </summary>
    private void Refresh()
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// RpcTreasure(num, buyNum): nothing in the code gives the hunt counts of the three buttons,
    /// their cost, or a reply that carries the awards.
    /// </summary>
    private void Hunt(GameObject button)
    {
        throw new System.NotImplementedException();
    }
}
