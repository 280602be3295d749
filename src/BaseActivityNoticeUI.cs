/*
 * Builds the activity notice screen. Initialite loads the ActivityNoticeUI prefab, or the one
 * named by assetId, and routes the close, left and right buttons to the shared ButtonClickHandler.
 * It then collects the content box, subtitle, rich text and scroll bar. The tab list gets its cell
 * prefab and UIBase's content handlers, and PanelTabList caches each cell's two labels.
 * base.Initialite runs after all of this.
 */
using System.Collections.Generic;

using UnityEngine;

public class BaseActivityNoticeUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnToLeft;
    public UIEventListener btnToLeftListener;
    public UIZoomButton btnToRight;
    public UIEventListener btnToRightListener;

    public UIDragScrollView box;
    public UISprite spriteBkg1;
    public UILabel subTitle;
    public UIRichText textField;

    public UIScrollBar scrollBar;
    public UILoopDraggablePanel tabList;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        Transform transform = this.transform;
        LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/ActivityNoticeUI" : this.assetId, transform, false);
        // Every path starts under a child named "GameObject". The three buttons share one handler,
        // which must tell them apart by the GameObject it receives.
        btnClose = ObjectUtil.Find<UIZoomButton>("GameObject/BtnClose", transform);
        if (btnClose != null)
        {
            btnCloseListener = UIEventListener.Get(btnClose.gameObject);
            btnCloseListener.onClick = ButtonClickHandler;
        }
        btnToLeft = ObjectUtil.Find<UIZoomButton>("GameObject/BtnToLeft", transform);
        if (btnToLeft != null)
        {
            btnToLeftListener = UIEventListener.Get(btnToLeft.gameObject);
            btnToLeftListener.onClick = ButtonClickHandler;
        }
        btnToRight = ObjectUtil.Find<UIZoomButton>("GameObject/BtnToRight", transform);
        if (btnToRight != null)
        {
            btnToRightListener = UIEventListener.Get(btnToRight.gameObject);
            btnToRightListener.onClick = ButtonClickHandler;
        }

        // The box, background, subtitle and text field share the contents/Box parent, so they
        // scroll together.
        box = ObjectUtil.Find<UIDragScrollView>("GameObject/contents/Box", transform);
        spriteBkg1 = ObjectUtil.Find<UISprite>("GameObject/contents/Box/SpriteBkg1", transform);
        subTitle = ObjectUtil.Find<UILabel>("GameObject/contents/Box/subTitle", transform);
        textField = ObjectUtil.Find<UIRichText>("GameObject/contents/Box/textField", transform);
        scrollBar = ObjectUtil.Find<UIScrollBar>("GameObject/Scroll Bar", transform);
        
        // Unlike the buttons, the tab list is dereferenced with no null check, so the prefab must
        // contain "GameObject/TabList".
        tabList = ObjectUtil.Find<UILoopDraggablePanel>("GameObject/TabList", transform);
        tabList.PrefabPath = "Cell/ActivityNoticeUI_TabList_Cell";
        tabList.onContentUpdate += OnContentUpdate;
        tabList.onContentSelected += OnContentSelected;
        
        base.Initialite(buttonType, tips);
    }
    protected static class PanelTabList
    {
        /// <summary>
        /// Static cache shared by all instances, keyed by cell GameObject; a null key throws at
        /// ContainsKey.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        public struct Cell
        {
            public UILabel Label;
            public UILabel Label1;
        }
        public static Cell Get(GameObject cell)
        {
            if (CellDict.ContainsKey(cell))
                return CellDict[cell];

            Transform transform = cell.transform;
            Cell cellData = new Cell();
            // Both child nodes are named "Label". Label comes from SpriteSelectBkg and Label1 from
            // SpriteBkg, so the parent path is what tells them apart.
            cellData.Label = ObjectUtil.Find<UILabel>("SpriteSelectBkg/Label", transform);
            cellData.Label1 = ObjectUtil.Find<UILabel>("SpriteBkg/Label", transform);
            CellDict.Add(cell, cellData);
            return cellData;
        }
    }
}
