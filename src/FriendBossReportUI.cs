/*
 * Summarises finished friend-boss adventures in up to three report lines, grouped as killed with
 * award, killed without award, and ran away. Initialite runs Refresh, which fetches the three
 * lists from Profile and reduces each to distinct owner names. Refresh then writes the non-empty
 * groups into report1, report2 and report3 in that order, so the filled lines stay packed at the
 * top. Start moves the panel and its widgets onto the UIForward layer. On Terminate, the ids of
 * every adventure in all three lists go to AnotherActivityUI for removal, so the reported
 * adventures are cleared when the panel closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendBossReportUI :BaseFriendBossReportUI ,IModal
{
    /// <summary>
    /// Kept from Refresh so that Terminate removes exactly the adventures that were reported.
    /// </summary>
    private List<UserAdventureData> awardList;
    private List<UserAdventureData> NoAwardList;
    private List<UserAdventureData> RunAwayList;

    protected override void Initialite()
    {
        base.Initialite();

        Refresh();
    }

    //得到一个好友昵称列表
    private List<string> ComposeFriendNameList(List<UserAdventureData> friendBoss)
    {
        bool isExisted = false;
        string friendName;
        List<string> friendList = new List<string>();

        foreach (UserAdventureData friend in friendBoss)
        {
            isExisted = false;
            // friendId 0 marks the player's own boss, which is reported under the player's own
            // name.
            if (friend.friendId == 0)
            {
                friendName = Profile.Instance.user.name;
            }
            else
            {
                friendName = friend.friendName;
            }
            // A linear scan keeps first-seen order while dropping repeated names: names A, B, A
            // give A, B.
            foreach (string existedName in friendList)
            {
                if (existedName.Equals(friendName))
                {
                    isExisted = true;
                    break;
                }
            }
            if (!isExisted)
            {
                friendList.Add(friendName);
            }
        }
        return friendList;
    }

    void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("UIForward");
        // Without an includeInactive argument, widgets on inactive children are not returned and
        // keep their layer.
        UIWidget[] uiWidgets = GetComponentsInChildren<UIWidget>();
        foreach (UIWidget uiWidget in uiWidgets)
        {
            uiWidget.gameObject.layer = LayerMask.NameToLayer("UIForward");
        }
    }

    //拼接昵称
    private string listToStr(List<string> list)
    {
        string friends = string.Empty;
        if (list.Count > 0)
        {
            // i counts the names written; once six are in, the localized "more" text is appended
            // and the loop stops, so eight names give six names plus that text.
            int i = 0;
            foreach (string friendName in list)
            {
                // An empty result so far means this is the first name, so no leading comma is
                // added.
                if (string.IsNullOrEmpty(friends))
                {
                    friends += friendName;
                }
                else
                {
                    friends += "," + friendName;
                }
                i++;
                if (i > 5)
                {
                    friends += Localization.Get("friendBoss_more");
                    break;
                }
            }
        }
        return friends;
    }

    private void Refresh()
    {
        // The array lets each non-empty group take the next free line in turn.
        UILabel[] reports = new UILabel[] { report1, report2, report3 };
        awardList = Profile.Instance.GetFriendBossList(FriendBossStatus.DeadWithAward);
        NoAwardList = Profile.Instance.GetFriendBossList(FriendBossStatus.DeadWithoutAward);
        RunAwayList = Profile.Instance.GetFriendBossList(FriendBossStatus.RunAway);
        int index = 0;

        List<string> friendNames = ComposeFriendNameList(awardList);
        string friendStr = string.Empty;
        // All three lines are cleared first, so lines no group fills stay blank.
        report1.text = report2.text = report3.text = string.Empty;

        if (friendNames.Count > 0)
        {
            friendStr = listToStr(friendNames);
            // The joined name string is passed as the first format argument of the localized
            // template.
            reports[index].text = string.Format(Localization.Get("friendBoss_reportAward"), friendStr);
            index++;
        }
        friendNames = ComposeFriendNameList(NoAwardList);

        if (friendNames.Count > 0)
        {
            friendStr = listToStr(friendNames);
            reports[index].text = string.Format(Localization.Get("friendBoss_reportNoAward"), friendStr);
            index++;
        }
        friendNames = ComposeFriendNameList(RunAwayList);

        if (friendNames.Count > 0)
        {
            friendStr = listToStr(friendNames);
            reports[index].text = string.Format(Localization.Get("friendBoss_reportRunAway"), friendStr);
            index++;
        }
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnClose.gameObject)
        {
            UIManager.Close<FriendBossReportUI>();
        }
    }

    protected override void Terminate()
    {
        // Ids from all three lists are gathered into one list, so removal and refresh happen in a
        // single call.
        List<int> removeStack = new List<int>();
        foreach (UserAdventureData adInfo in awardList)
        {
            removeStack.Add(adInfo.id);
        }
        foreach (UserAdventureData adInfo in NoAwardList)
        {
            removeStack.Add(adInfo.id);
        }
        foreach (UserAdventureData adInfo in RunAwayList)
        {
            removeStack.Add(adInfo.id);
        }
        // Removal happens before base.Terminate runs.
        AnotherActivityUI.instance.RemoveAdventureAndRefresh(removeStack);
        base.Terminate();
    }
}
