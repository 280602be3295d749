using UnityEngine;

/// <summary>
/// Window with four tabs, each an embedded panel under container: the VIP privileges (VipUI), the
/// team level rewards (TeamLevelUI), the daily sign-in (SignInUI) and the hero exp pool (ExpPool).
/// index picks the tab it opens on: 0 VIP (MainUI's VIP button, VIP goods announcements), 1 team
/// level (MainUI's level button), 2 sign-in (MainUI.OpenSignIn), 3 exp pool. The badges on the
/// team level, sign-in and VIP tabs count what can be claimed there.
/// </summary>
public class VipTeamUI : BaseVipTeamUI, IPushPanel
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate.
    /// </summary>
    public static VipTeamUI instance;

    /// <summary>
    /// Tab to open on; set before opening.
    /// </summary>
    public static int index = 0;

    private TabRender[] tabs;
    private GameObject content;

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        tabs = new TabRender[] { btnVip, btnTeamLevel, btnSignIn, btnExpPool };
        topBtns.onContentSelected = TabSelectHandler;
        topBtns.SetSelected(tabs[index].gameObject);
        RefreshCountTag();
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    private void TabSelectHandler(UIGroup group, GameObject item, bool isSelected)
    {
        if (!isSelected)
        {
            return;
        }
        index = System.Array.IndexOf(tabs, item.GetComponent<TabRender>());
        // The previous panel is destroyed in this frame, before the new one is added, so the
        // container holds only one.
        if (content != null)
        {
            DestroyImmediate(content);
        }
        if (index == 0)
        {
            content = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/VipUI") as GameObject);
            VipUI.instance.RefreshUIData();
        }
        else if (index == 1)
        {
            content = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/TeamLevelUI") as GameObject);
            TeamLevelUI.instance.refresh();
        }
        else if (index == 2)
        {
            content = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/SignInUI") as GameObject);
            SignInUI.instance.updateData();
        }
        else
        {
            content = NGUITools.AddChild(container.gameObject, Assets.Load("Prefabs/Gui/ExpPool") as GameObject);
        }
    }

    /// <summary>
    /// Badge n (and its twin n0) belongs to tab n of the tab order ExpPool, TeamLevel, SignIn, Vip;
    /// a badge is shown while its count is above zero.
    /// </summary>
    public void RefreshCountTag()
    {
        int[] counts = new int[] { Profile.Instance.GetTeamLevelAwardCount(), Profile.Instance.GetSignInCount(), Profile.Instance.GetVIPAwardCount() };
        UILabel[] labels = new UILabel[] { countTabValue1, countTabValue2, countTabValue3 };
        UILabel[] labels2 = new UILabel[] { countTabValue10, countTabValue20, countTabValue30 };
        TweenScale[] tags = new TweenScale[] { countTab1, countTab2, countTab3 };
        TweenScale[] tags2 = new TweenScale[] { countTab10, countTab20, countTab30 };
        for (int i = 0; i < counts.Length; i++)
        {
            int count = Mathf.Min(counts[i], Const.MAX_TAG_VALUE);
            labels[i].text = labels2[i].text = count.ToString();
            tags[i].gameObject.SetActive(count > 0);
            tags2[i].gameObject.SetActive(count > 0);
        }
    }
}
