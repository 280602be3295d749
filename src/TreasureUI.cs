using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;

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
    /// CostInfo row of one bought hunt (a hunt without a ticket); the code names none, this is the
    /// project's choice, next to the mystery refresh (47) and the zodiac CD (48).
    /// </summary>
    public static readonly int COST_ID = 49;

    /// <summary>
    /// Hunts started by BtnChallenge1..3; the code gives no counts, these are the project's choice.
    /// </summary>
    public static readonly int[] HUNT_NUMS = new int[] { 1, 5, 10 };

    /// <summary>
    /// The hunts of num that the player's treasure tickets (prop PROP_TREASURE) do not cover.
    /// </summary>
    public static int GetBuyNum(int num)
    {
        return Mathf.Max(0, num - Profile.Instance.GetPropCount(UserItemDataBase.PROP_TREASURE));
    }

    /// <summary>
    /// Adds a win to the treasure log (UserTreasureData.awardRecord): entries "time|type_id_num"
    /// separated by ';', as TreasureLogUI splits and sorts them.
    /// </summary>
    public static void AddAwardRecord(int time, UserItemData award)
    {
        UserTreasureData treasure = Profile.Instance.userTreasure;
        string entry = time + "|" + award.itemType + "_" + award.itemId + "_" + award.itemNum;
        treasure.awardRecord = string.IsNullOrEmpty(treasure.awardRecord) ? entry : treasure.awardRecord + ";" + entry;
    }

    /// <summary>
    /// The awards of an award string of the event, "type_id_num" entries separated by ',' as the
    /// other activity settings (continueLogin) write them.
    /// </summary>
    private static List<UserItemData> ParseAwards(string awards)
    {
        List<UserItemData> list = new List<UserItemData>();
        if (string.IsNullOrEmpty(awards))
        {
            return list;
        }
        foreach (string award in awards.Split(','))
        {
            list.Add(UserItemData.CreateFrom(award));
        }
        return list;
    }

    /// <summary>
    /// The drop awards fill Dropout; the accumulated awards fill Accumulate, each written
    /// "count_type_id_num" (the wins it needs, then the award), marked got once the wins in the
    /// treasure log reach its count. The buttons show their hunts and the ticket, Exchange the
    /// tickets held.
    /// </summary>
    public void Refresh()
    {
        TreasureData treasure = GetTreasureData();
        dropout.setData(ParseAwards(treasure.award));

        string record = Profile.Instance.userTreasure.awardRecord;
        int wins = string.IsNullOrEmpty(record) ? 0 : record.Split(';').Length;
        List<UserItemData> accumulated = new List<UserItemData>();
        List<int> counts = new List<int>();
        if (!string.IsNullOrEmpty(treasure.accumulateAward))
        {
            foreach (string entry in treasure.accumulateAward.Split(','))
            {
                int split = entry.IndexOf('_');
                counts.Add(int.Parse(entry.Substring(0, split)));
                accumulated.Add(UserItemData.CreateFrom(entry.Substring(split + 1)));
            }
        }
        accumulate.setData(accumulated);
        UISprite[] gotIcons = new UISprite[] { getIcon, getIcon1, getIcon2, getIcon3 };
        for (int i = 0; i < gotIcons.Length; i++)
        {
            gotIcons[i].gameObject.SetActive(i < counts.Count && wins >= counts[i]);
        }
        int top = counts.Count > 0 ? counts[counts.Count - 1] : 0;
        progressBar.value = top > 0 ? Mathf.Min(1f, (float)wins / top) : 0f;
        accumulateNum.text = wins.ToString();

        string ticketIcon = UserItemData.CreateFrom(UserItemDataBase.CATEGORY_PROP, UserItemDataBase.PROP_TREASURE, 0).GetIcon();
        UILabel[] labels = new UILabel[] { labelbtn, labelbtn1, labelbtn2 };
        UISprite[] icons = new UISprite[] { needItem, needItem1, needItem2, needItem3 };
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].text = HUNT_NUMS[i].ToString();
        }
        foreach (UISprite icon in icons)
        {
            icon.spriteName = ticketIcon;
        }
        needNum.text = Profile.Instance.GetPropCount(UserItemDataBase.PROP_TREASURE).ToString();
    }

    /// <summary>
    /// A button starts its hunts as a battle on the event's stage (FightPrepareUI with treaNum,
    /// which skips the energy check); the hunts that no ticket covers are bought at COST_ID's
    /// price, checked here and reported with RpcTreasure when the battle is won.
    /// </summary>
    private void Hunt(GameObject button)
    {
        int num = HUNT_NUMS[button == btnChallenge1.gameObject ? 0 : button == btnChallenge2.gameObject ? 1 : 2];
        int buyNum = GetBuyNum(num);
        CostInfoData cost = StaticData.Instance.CostInfoDataDictionary[COST_ID];
        if (buyNum > 0 && !Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, cost.costType, cost.costNum * buyNum))
        {
            return;
        }
        FightPrepareUI.isPackage = false;
        FightPrepareUI.playMode = BattleMode.STAGE;
        FightPrepareUI.stageData = StaticData.Instance.GetStageInfoByID(int.Parse(GetTreasureData().stage));
        UIManager.Open<FightPrepareUI>().treaNum = num;
    }
}
