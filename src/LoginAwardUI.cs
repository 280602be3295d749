/*
 * Shows the seven-day continuous-login award list, configured by the "continueLogin" node of the
 * profile's activity JSON. The static checks compare that node's begin and end times with the
 * current time, and also clear the user's stored progress when it predates the period. On opening,
 * the UI builds day entries 1–7, loads each day's award string, and scrolls to the first unclaimed
 * day. List rows then call GetAwardStatus, GetAwardLeft and GetAwardList with a 1-based day
 * number.
 */
using SimpleJSON;
using System;

public class LoginAwardUI : BaseLoginAwardUI, IPushPanel
{
    /// <summary>
    /// State of one day's award, as GetAwardStatus works it out.
    /// </summary>
    public enum awardStatus
    {
        AwardReceived,
        AwardReceiving,
        AwardReceiveTomorrow,
        AwardReceiveLater,
    }
    public static LoginAwardUI instance = null;
    /// <summary>
    /// Number of award days; it sizes listData and matches award_1 through award_7.
    /// </summary>
    private const int maxLoginTime = 7;
    private JSONNode loginAwardJS;
    private string receivedStr;
    private int allNumber;
    private int[] receivedInt;
    private System.Collections.Generic.List<object> listData = new System.Collections.Generic.List<object>();
    private LoginAwardData awardData = new LoginAwardData();
    /// <summary>
    /// Parses actConf on every call and returns its "continueLogin" node, or null when the profile,
    /// the config or that node is missing.
    /// </summary>
    private static JSONNode GetJS()
    {
        JSONNode jSONNode;
        if (Profile.Instance != null && Profile.Instance.actConf != null)
        {
            jSONNode = JSONNode.Parse(Profile.Instance.actConf);
        }
        else
        {
            return null;
        }
        if (jSONNode == null || jSONNode.AsObject == null)
        {
            return null;
        }
        if (jSONNode.AsObject["continueLogin"] != null)
        {
            return jSONNode["continueLogin"];
        }
        return null;
    }
    public static bool LoginAwardActive()
    {
        JSONNode jS = LoginAwardUI.GetJS();
        if (jS == null)
        {
            return false;
        }
        int num = int.Parse(jS["beginTime"]);
        int num2 = int.Parse(jS["endTime"]);
        int nowInt = TimeUtil.GetNowInt();
        // Progress recorded before the period's beginTime belongs to an earlier period, so claimed
        // days and the day count are cleared.
        if (Profile.Instance.user.continueTime < num)
        {
            Profile.Instance.user.continueGet = string.Empty;
            Profile.Instance.user.continueNum = 0;
        }
        // Both bounds are strict: at exactly beginTime or endTime the award is not active.
        return num < nowInt && num2 > nowInt;
    }
    public static bool LoginAwardTimeOver()
    {
        JSONNode jS = LoginAwardUI.GetJS();
        if (jS == null)
        {
            return true;
        }
        int num = int.Parse(jS["beginTime"]);
        int num2 = int.Parse(jS["endTime"]);
        int nowInt = TimeUtil.GetNowInt();
        if (Profile.Instance.user.continueTime < num)
        {
            Profile.Instance.user.continueGet = string.Empty;
            Profile.Instance.user.continueNum = 0;
        }
        // True only when both begin and end lie in the past; a missing config also counts as over.
        return num < nowInt && num2 < nowInt;
    }
    protected override void Initialite()
    {
        base.Initialite();
        LoginAwardUI.instance = this;
        this.refreshStatus();
        // Fills listData with the boxed day numbers 1 to 7, which list rows receive as their data.
        for (int i = 1; i < LoginAwardUI.maxLoginTime + 1; i++)
        {
            object item = new object();
            item = i;
            this.listData.Add(item);
        }
        this.loginAwardJS = LoginAwardUI.GetJS();
        if (this.loginAwardJS == null)
        {
            return;
        }
        this.awardData.startTime = this.loginAwardJS["beginTime"];
        this.awardData.endTime = this.loginAwardJS["endTime"];
        this.awardData.awardStr1 = this.loginAwardJS["award_1"];
        this.awardData.awardStr2 = this.loginAwardJS["award_2"];
        this.awardData.awardStr3 = this.loginAwardJS["award_3"];
        this.awardData.awardStr4 = this.loginAwardJS["award_4"];
        this.awardData.awardStr5 = this.loginAwardJS["award_5"];
        this.awardData.awardStr6 = this.loginAwardJS["award_6"];
        this.awardData.awardStr7 = this.loginAwardJS["award_7"];
        this.allNumber = Profile.Instance.user.continueNum;
        // A count of 0 is raised to 1 and written back to the profile, so the first day always
        // counts as reached.
        if (this.allNumber == 0)
        {
            this.allNumber = (Profile.Instance.user.continueNum = 1);
        }
        this.titleStr = "systemTitle_24";
        this.refresh();
    }
    public void refreshStatus()
    {
        // The claimed days are held as a comma-separated string; e.g. "1,3" becomes [1, 3].
        this.receivedStr = Profile.Instance.user.continueGet;
        this.receivedInt = Util.ConvertToIntArray(this.receivedStr, ',');
    }
    private void refresh()
    {
        int firstReceivingIndex = this.GetFirstReceivingIndex();
        base.list.setData(this.listData, true);
        // Scrolls only when the index is within the seven entries; GetFirstReceivingIndex returns
        // at most allNumber - 1.
        if (firstReceivingIndex < this.listData.Count)
        {
            base.list.gotoData(this.listData[firstReceivingIndex]);
        }
        System.DateTime dateTime = TimeUtil.IntToDataTime(int.Parse(this.awardData.startTime));
        System.DateTime dateTime2 = TimeUtil.IntToDataTime(int.Parse(this.awardData.endTime));
        this.status.text = string.Format(Localization.Get("LoginAward_status"), this.allNumber);
        this.timeInfo.text = string.Format(Localization.Get("LoginAward_time"), dateTime.ToString("yyyy-MM-dd HH:mm"), dateTime2.ToString("yyyy-MM-dd HH:mm"));
    }
    protected override void Terminate()
    {
        base.Terminate();
        LoginAwardUI.instance = null;
    }
    /// <summary>
    /// The index is 1-based. The day's string holds comma-separated "type_id_num" entries, so
    /// "1_1001_5,2_7_1" gives two items. Empty or malformed entries are skipped.
    /// </summary>
    public System.Collections.Generic.List<UserItemData> GetAwardList(int index)
    {
        string[] array = new string[]
        {
            this.awardData.awardStr1,
            this.awardData.awardStr2,
            this.awardData.awardStr3,
            this.awardData.awardStr4,
            this.awardData.awardStr5,
            this.awardData.awardStr6,
            this.awardData.awardStr7
        };
        UserItemData item;
        System.Collections.Generic.List<UserItemData> list = new System.Collections.Generic.List<UserItemData>();
        string[] array2 = array[index - 1].Split(new char[]
        {
            ','
        });
        for (int i = 0; i < array2.Length; i++)
        {
            item = this.GetAward(array2[i]);
            if (item != null)
            {
                list.Add(item);
            }
        }
        return list;
    }
    private UserItemData GetAward(string desc)
    {
        if (string.IsNullOrEmpty(desc))
        {
            return null;
        }
        // Exactly three numbers are needed; anything else gives null.
        int[] array = Util.ConvertToIntArray(desc, '_');
        if (array.Length == 3)
        {
            return new UserItemData
            {
                itemType = array[0],
                itemId = array[1],
                itemNum = array[2]
            };
        }
        return null;
    }
    /// <summary>
    /// Returns the zero-based index of the first reached day not yet claimed. Example: allNumber 3
    /// and claimed [1, 2] returns 2 (day 3). It returns 0 when all are claimed or the claimed list
    /// is null.
    /// </summary>
    private int GetFirstReceivingIndex()
    {
        bool flag = false;
        for (int i = 0; i < this.allNumber; i++)
        {
            flag = false;
            if (this.receivedInt != null)
            {
                for (int j = 0; j < this.receivedInt.Length; j++)
                {
                    if (this.receivedInt[j] == i + 1)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    return i;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Days still to wait for days beyond tomorrow. Example: allNumber 2, day 5 gives 3. Tomorrow
    /// and earlier give 0.
    /// </summary>
    public int GetAwardLeft(int index)
    {
        if (index > this.allNumber + 1)
        {
            return index - this.allNumber;
        }
        return 0;
    }
    /// <summary>
    /// Example with allNumber 3: day 4 is tomorrow, day 5 and later are later, and days 1–3 are
    /// either received (listed in receivedInt) or receivable.
    /// </summary>
    public awardStatus GetAwardStatus(int index)
    {
        if (index > this.allNumber + 1)
        {
            return awardStatus.AwardReceiveLater;
        }
        if (index == this.allNumber + 1)
        {
            return awardStatus.AwardReceiveTomorrow;
        }
        bool flag = false;
        if (this.receivedInt != null)
        {
            for (int i = 0; i < this.receivedInt.Length; i++)
            {
                if (this.receivedInt[i] == index)
                {
                    flag = true;
                    break;
                }
            }
        }
        if (flag)
        {
            return awardStatus.AwardReceived;
        }
        return awardStatus.AwardReceiving;
    }
}
