/*
 * Shows the player's treasure award history. Refresh, run once from Initialite, splits the stored
 * award record on ';' into entries. It sorts them in descending order of the text before each
 * entry's first '|' and hands them to elementList.
 */
using System.Collections.Generic;

public class TreasureLogUI : BaseTreasureLogUI, IPushPanel
{
    private UserTreasureData userTreasure;
    private string sAwardLog;
    public static TreasureLogUI instance;
    
    private List<int> awardsLogsTimes = new List<int>();
    private List<string> awardsLogs = new List<string>();


    protected override void Initialite()
    {
        base.Initialite();
        instance = this;       
        titleStr = Localization.Get("Treasure_title1");
        Refresh();
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    protected override void ButtonClickHandler(UnityEngine.GameObject go)
    {
        base.ButtonClickHandler(go);
    }

   

    void Refresh()
    {
        userTreasure = Profile.Instance.userTreasure;
       sAwardLog = userTreasure.awardRecord;
        // An empty record yields a single empty entry.
        string[] aLog = sAwardLog.Split(';');
        for (int i = 0; i <aLog.Length; i++)
        {
            // Entries are appended to the existing list; only the single Refresh call keeps them
            // from duplicating.
            awardsLogs.Add(aLog[i]);    
        }
        awardsLogs.Sort(SortFunc);
        elementList.setData(awardsLogs, true);

    }
    /// <summary>
    /// Descending order by string comparison of the first field, so "5|..." comes before "12|..."
    /// because '5' sorts after '1'; equal keys return 0.
    /// </summary>
    private int SortFunc(string v1, string v2)
    {
        string[] str1 = v1.Split('|');
        string[] str2 = v2.Split('|');
        int result = str1[0].CompareTo(str2[0]);
        if (result == 0)
        {
            return 0;
        }
        if (result > 0)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }
}
