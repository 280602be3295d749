/*
 * Binds the friend deletion dialog to its prefab: it loads the layout, finds the close, delete and
 * sort buttons, the title and the sort label, and routes the three button clicks to
 * ButtonClickHandler. It also sets up a looping list panel for friend cells. A nested static
 * helper looks up each cell's widgets once per cell GameObject and caches the result.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseDeleteFriendUI : UIBase
{
    public UIZoomButton btnClose = null;
    public UIEventListener btnCloseListener = null;
    public UIZoomButton delBtn = null;
    public UIEventListener delBtnListener = null;
    public UILoopDraggablePanel friendsList = null;
    public UIScrollBar scrollBar = null;
    public UIZoomButton sortBtn = null;
    public UIEventListener sortBtnListener = null;
    public UILabel sortBtnLabel = null;
    public UILabel title = null;

    protected override void Initialite( HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        LoadUIPrefab( ( this.assetId == null ) ? "Prefabs/Gui/DeleteFriendUI" : this.assetId, trans, false );
        this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", trans);
        if (this.btnClose != null)
        {
            this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
            this.btnCloseListener.onClick = ButtonClickHandler;
        }
        this.delBtn = ObjectUtil.Find<UIZoomButton>("DelBtn", trans);
        if (this.delBtn != null)
        {
            this.delBtnListener = UIEventListener.Get(this.delBtn.gameObject);
            this.delBtnListener.onClick = ButtonClickHandler;
        }
        // The list is used without a null check, so the prefab must contain
        // ListFriends/FriendsList.
        this.friendsList = ObjectUtil.Find<UILoopDraggablePanel>("ListFriends/FriendsList", trans);
        // Names the cell prefab the loop panel spawns; PanelFriendsList.Get expects that cell's
        // FriendsInfo layout.
        this.friendsList.PrefabPath = "Cell/DeleteFriendUI_FriendsList_Cell";
        // += adds a subscription, so each further Initialite call on the same object would make
        // these callbacks fire once more per event.
        this.friendsList.onContentUpdate += this.OnContentUpdate;
        this.friendsList.onContentSelected += this.OnContentSelected;
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("ListFriends/Scroll Bar", trans);
        this.sortBtn = ObjectUtil.Find<UIZoomButton>("SortBtn", trans);
        if (this.sortBtn != null)
        {
            this.sortBtnListener = UIEventListener.Get(this.sortBtn.gameObject);
            this.sortBtnListener.onClick = ButtonClickHandler;
        }
        this.sortBtnLabel = ObjectUtil.Find<UILabel>("SortBtn/SortBtnLabel", trans);
        this.title = ObjectUtil.Find<UILabel>("Title", trans);
        base.Initialite(buttonType, tips);
    }

    /// <summary>
    /// Static, so its cache is shared by every instance of this UI and outlives any single dialog.
    /// </summary>
    protected static class PanelFriendsList
    {
        private static Dictionary<GameObject, PanelFriendsList.Cell> CellDict = new Dictionary<GameObject, PanelFriendsList.Cell>();
        /// <summary>
        /// The first call for a cell runs the lookups and stores the result; later calls return the
        /// stored struct. Dictionary keys cannot be null, so a null cell throws.
        /// </summary>
        public static PanelFriendsList.Cell Get(GameObject cell)
        {
           if (CellDict.ContainsKey(cell))
                return CellDict[cell];

            Transform trans = cell.transform;
            PanelFriendsList.Cell ret = new PanelFriendsList.Cell();
            ret.CheckBoxOpen = ObjectUtil.Find<UISprite>("FriendsInfo/CheckBoxOpen", trans);
            ret.Level = ObjectUtil.Find<Transform>("FriendsInfo/Level", trans);
            ret.LevelBkg = ObjectUtil.Find<UISprite>("FriendsInfo/Level/LevelBkg", trans);
            ret.levelTag0 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag0", trans);
            ret.levelTag1 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag1", trans);
            ret.levelTag2 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag2", trans);
            ret.Bkg = ObjectUtil.Find<UISprite>("FriendsInfo/Vip/Bkg", trans);
           
            // Stored only after every lookup, so a cached entry always has all fields assigned,
            // even ones whose lookup gave null.
            CellDict[cell] = ret;
            return ret;
        }

        /// <summary>
        /// A struct, so callers get a copy, but its fields refer to the same widget components as
        /// the cached entry.
        /// </summary>
        public struct Cell
        {
            public UISprite CheckBoxOpen;
            public Transform Level;
            public UISprite LevelBkg;
            public UISprite levelTag0;
            public UISprite levelTag1;
            public UISprite levelTag2;
            public UISprite Bkg;
        }
    }
}
