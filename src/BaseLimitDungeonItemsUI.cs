/*
 * Binds a limited-dungeon item dialog to its prefab. Initialite loads the prefab under this
 * transform and resolves the description labels, a title area and two parallel item slots. It then
 * wires the single OK button into ButtonClickHandler and calls the base Initialite.
 */
using UnityEngine;

public class BaseLimitDungeonItemsUI : UIBase
{

    /// <summary>
    /// btnOK and its listener are the only interactive fields; everything else here is display.
    /// </summary>
    public UIZoomButton btnOK;
    public UIEventListener btnOKListener;
    /// <summary>
    /// The des labels are looked up in the order 2, 1, 5, 3, 4; each line assigns its own field, so
    /// the order has no effect on the result.
    /// </summary>
    public UILabel des2;
    public UILabel des1;
    public UILabel des5;
    public UILabel des3;
    public UILabel des4;
    public UILabel desLabel3;
    public UIRichText desLabel2;
    public UISprite frame;
    public UIRichText itemLabel;
    public UITexture itemPic;
    public Transform star;
    public UILabel starCount;
    public UISprite frame1;
    public UIRichText itemLabel1;
    public UITexture itemPic1;
    public Transform star1;
    public UILabel starCount1;
    public UILabel desLabel;
    public UIRichText desLabel1;
    public UITexture textureDes;
    public UITexture spriteDifficult;
    public UISprite spriteDifficultText;
    public UILabel title;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        var parent = this.transform;
        // A non-null assetId replaces the default LimitDungeonItemsUI path; the prefab must sit
        // under parent before the Finds below.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/LimitDungeonItemsUI" : assetId, parent, false);
        this.btnOK = ObjectUtil.Find<UIZoomButton>("GameObject/BtnOK", parent);
        // Without a BtnOK in the prefab, the listener stays null and no click handler is attached.
        if (this.btnOK != null)
        {
            this.btnOKListener = UIEventListener.Get(this.btnOK.gameObject);
            this.btnOKListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.des2 = ObjectUtil.Find<UILabel>("GameObject/Info/des2", parent);
        this.des1 = ObjectUtil.Find<UILabel>("GameObject/Info/des1", parent);
        this.des5 = ObjectUtil.Find<UILabel>("GameObject/Info/des5", parent);
        this.des3 = ObjectUtil.Find<UILabel>("GameObject/Info/des3", parent);
        this.des4 = ObjectUtil.Find<UILabel>("GameObject/Info/des4", parent);
        this.desLabel3 = ObjectUtil.Find<UILabel>("GameObject/Info/DesLabel3", parent);
        this.desLabel2 = ObjectUtil.Find<UIRichText>("GameObject/Info/DesLabel2", parent);
        // Item slot 0 under ItemInfo is a frame, a rich-text label, a picture texture and a star
        // node with a StarCount child; frame1 to starCount1 repeat this under ItemInfo1.
        this.frame = ObjectUtil.Find<UISprite>("GameObject/Info/ItemInfo/Frame", parent);
        this.itemLabel = ObjectUtil.Find<UIRichText>("GameObject/Info/ItemInfo/ItemLabel", parent);
        this.itemPic = ObjectUtil.Find<UITexture>("GameObject/Info/ItemInfo/ItemPic", parent);
        this.star = ObjectUtil.Find<Transform>("GameObject/Info/ItemInfo/Star", parent);
        this.starCount = ObjectUtil.Find<UILabel>("GameObject/Info/ItemInfo/Star/StarCount", parent);
        this.frame1 = ObjectUtil.Find<UISprite>("GameObject/Info/ItemInfo1/Frame", parent);
        this.itemLabel1 = ObjectUtil.Find<UIRichText>("GameObject/Info/ItemInfo1/ItemLabel", parent);
        this.itemPic1 = ObjectUtil.Find<UITexture>("GameObject/Info/ItemInfo1/ItemPic", parent);
        this.star1 = ObjectUtil.Find<Transform>("GameObject/Info/ItemInfo1/Star", parent);
        this.starCount1 = ObjectUtil.Find<UILabel>("GameObject/Info/ItemInfo1/Star/StarCount", parent);
        this.desLabel = ObjectUtil.Find<UILabel>("GameObject/Info/DesLabel", parent);
        this.desLabel1 = ObjectUtil.Find<UIRichText>("GameObject/Info/DesLabel1", parent);
        this.textureDes = ObjectUtil.Find<UITexture>("GameObject/textureDes", parent);
        // Found as a UITexture despite its name, while spriteDifficultText next to it is a
        // UISprite; both sit under Title/sign.
        this.spriteDifficult = ObjectUtil.Find<UITexture>("GameObject/Title/sign/SpriteDifficult", parent);
        this.spriteDifficultText = ObjectUtil.Find<UISprite>("GameObject/Title/sign/SpriteDifficultText", parent);
        this.title = ObjectUtil.Find<UILabel>("GameObject/Title/title", parent);

        // Runs only after every lookup and the OK wiring are done.
        base.Initialite(buttonType, tips);
    }
}
