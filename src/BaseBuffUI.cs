/*
 * Binds the buff screen. The prefab, or assetId when set, is loaded, two buttons are routed to
 * ButtonClickHandler, and three fixed player rows under PlayerList are resolved field by field.
 * Each row contributes a buffs group plus its hero's frame, collection tag and tip, count,
 * strengthen level, star and star count. There is no list panel or cell cache, so the screen holds
 * exactly three rows, each with its own set of fields, plus two title labels.
 */
using UnityEngine;

public class BaseBuffUI : UIBase
{
    public UIZoomButton btn2;
    public UIEventListener btn2Listener;
    public UIZoomButton btn1;
    public UIEventListener btn1Listener;
    /// <summary>
    /// playerList is the UIGroup above the three rows; the rows themselves are not stored as
    /// fields.
    /// </summary>
    public UIGroup playerList;
    public UIGroup buffs;
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public UnityEngine.Transform star;
    public UILabel starCount;
    public UIGroup buffs1;
    public UISprite frame1;
    public UISprite collectionTag1;
    public UILabel collectionTip1;
    public UILabel numCount1;
    public UILabel strengthenLevel1;
    public UnityEngine.Transform star1;
    public UILabel starCount1;
    public UIGroup buffs2;
    public UISprite frame2;
    public UISprite collectionTag2;
    public UILabel collectionTip2;
    public UILabel numCount2;
    public UILabel strengthenLevel2;
    public UnityEngine.Transform star2;
    public UILabel starCount2;
    public UILabel title;
    public UILabel title2;
    
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform parent = this.transform;
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/BuffUI" : this.assetId,parent, false);
        this.btn2 = ObjectUtil.Find<UIZoomButton>("Btn2", parent);
        if (this.btn2 != null)
        {
            this.btn2Listener = UIEventListener.Get(this.btn2.gameObject);
            this.btn2Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btn1 = ObjectUtil.Find<UIZoomButton>("Btn1", parent);
        if (this.btn1 != null)
        {
            this.btn1Listener = UIEventListener.Get(this.btn1.gameObject);
            this.btn1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // Fields map to rows by suffix: unsuffixed fields read ListRender1, suffix 1 reads
        // ListRender2 and suffix 2 reads ListRender3. For example, frame1 comes from
        // PlayerList/ListRender2/hero/ItemInfo/Frame, so a field's suffix is one less than its row
        // number.
        this.playerList = ObjectUtil.Find<UIGroup>("PlayerList", parent);
        // Within a row, buffs hangs directly under ListRender, while the hero widgets sit under
        // hero/ItemInfo.
        this.buffs = ObjectUtil.Find<UIGroup>("PlayerList/ListRender1/buffs", parent);
        this.frame = ObjectUtil.Find<UISprite>("PlayerList/ListRender1/hero/ItemInfo/Frame", parent);
        this.collectionTag = ObjectUtil.Find<UISprite>("PlayerList/ListRender1/hero/ItemInfo/CollectionInfo/CollectionTag", parent);
        this.collectionTip = ObjectUtil.Find<UILabel>("PlayerList/ListRender1/hero/ItemInfo/CollectionInfo/CollectionTip", parent);
        this.numCount = ObjectUtil.Find<UILabel>("PlayerList/ListRender1/hero/ItemInfo/NumCount", parent);
        this.strengthenLevel = ObjectUtil.Find<UILabel>("PlayerList/ListRender1/hero/ItemInfo/StrengthenLevel", parent);
        this.star = ObjectUtil.Find<Transform>("PlayerList/ListRender1/hero/ItemInfo/Star", parent);
        this.starCount = ObjectUtil.Find<UILabel>("PlayerList/ListRender1/hero/ItemInfo/Star/StarCount", parent);
        // Second row: the child names match the first row, and only the ListRender index changes.
        this.buffs1 = ObjectUtil.Find<UIGroup>("PlayerList/ListRender2/buffs", parent);
        this.frame1 = ObjectUtil.Find<UISprite>("PlayerList/ListRender2/hero/ItemInfo/Frame", parent);
        this.collectionTag1 = ObjectUtil.Find<UISprite>("PlayerList/ListRender2/hero/ItemInfo/CollectionInfo/CollectionTag", parent);
        this.collectionTip1 = ObjectUtil.Find<UILabel>("PlayerList/ListRender2/hero/ItemInfo/CollectionInfo/CollectionTip", parent);
        this.numCount1 = ObjectUtil.Find<UILabel>("PlayerList/ListRender2/hero/ItemInfo/NumCount", parent);
        this.strengthenLevel1 = ObjectUtil.Find<UILabel>("PlayerList/ListRender2/hero/ItemInfo/StrengthenLevel", parent);
        this.star1 = ObjectUtil.Find<Transform>("PlayerList/ListRender2/hero/ItemInfo/Star", parent);
        this.starCount1 = ObjectUtil.Find<UILabel>("PlayerList/ListRender2/hero/ItemInfo/Star/StarCount", parent);
        // Third row. Rows are not iterated, so another row would need its own fields and lookups.
        this.buffs2 = ObjectUtil.Find<UIGroup>("PlayerList/ListRender3/buffs", parent);
        this.frame2 = ObjectUtil.Find<UISprite>("PlayerList/ListRender3/hero/ItemInfo/Frame", parent);
        this.collectionTag2 = ObjectUtil.Find<UISprite>("PlayerList/ListRender3/hero/ItemInfo/CollectionInfo/CollectionTag", parent);
        this.collectionTip2 = ObjectUtil.Find<UILabel>("PlayerList/ListRender3/hero/ItemInfo/CollectionInfo/CollectionTip", parent);
        this.numCount2 = ObjectUtil.Find<UILabel>("PlayerList/ListRender3/hero/ItemInfo/NumCount", parent);
        this.strengthenLevel2 = ObjectUtil.Find<UILabel>("PlayerList/ListRender3/hero/ItemInfo/StrengthenLevel", parent);
        this.star2 = ObjectUtil.Find<Transform>("PlayerList/ListRender3/hero/ItemInfo/Star", parent);
        this.starCount2 = ObjectUtil.Find<UILabel>("PlayerList/ListRender3/hero/ItemInfo/Star/StarCount", parent);
        // The titles are read from root children, outside PlayerList.
        this.title = ObjectUtil.Find<UILabel>("Title", parent);
        this.title2 = ObjectUtil.Find<UILabel>("Title2", parent);
        base.Initialite(buttonType, tips);
    }
}
