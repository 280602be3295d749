using UnityEngine;

/// <summary>
/// Activity notices of AssetMgr.activityAnnouns, opened by GuideManager after login. The tab list
/// shows each notice's title_1; the selected notice shows title_2 and its content. The arrow
/// buttons step to the previous or next notice.
/// </summary>
public class ActivityNoticeUI : BaseActivityNoticeUI, IModal
{
    /// <summary>
    /// Set before base.Initialite, because the tab rows read it in OnDataChange.
    /// </summary>
    public static ActivityNoticeUI instance;

    protected override void Initialite()
    {
        instance = this;
        base.Initialite();
        // A tap selects only the tapped notice, and one stays selected.
        tabList.toggleOnClick = true;
        tabList.isSingleSelection = true;
        tabList.selectedCanBeNone = false;
        tabList.setData(AssetMgr.activityAnnouns);
        Select(0);
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    private void Select(int index)
    {
        if (index < 0 || index >= AssetMgr.activityAnnouns.Count)
        {
            return;
        }
        tabList.setSelected(index);
        tabList.gotoData(index);
    }

    private void ShowNotice(ActivityNoticeData notice)
    {
        subTitle.text = notice.title_2;
        textField.text = notice.content;
    }

    protected override void OnContentUpdate(UILoopDraggablePanel panel, GameObject go, object data)
    {
        // The tab's two labels are inspector references of TabRender, which the plain view does
        // not hold, so they are joined from the cell cache before the row gets its data: Label
        // sits under the selected background, Label1 under the normal one.
        ActivityNoticeTabRender tab = go.GetComponent<ActivityNoticeTabRender>();
        PanelTabList.Cell cell = PanelTabList.Get(go);
        tab.label = cell.Label1;
        tab.selectLabel = cell.Label;
        base.OnContentUpdate(panel, go, data);
    }

    protected override void OnContentSelected(UILoopDraggablePanel panel, GameObject go, bool selected)
    {
        base.OnContentSelected(panel, go, selected);
        if (selected)
        {
            ShowNotice(panel.getData(go) as ActivityNoticeData);
        }
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnClose.gameObject)
        {
            UIManager.Close(this);
        }
        else if (gameObj == btnToLeft.gameObject)
        {
            Select(tabList.curSelectedIndex - 1);
        }
        else if (gameObj == btnToRight.gameObject)
        {
            Select(tabList.curSelectedIndex + 1);
        }
    }
}
