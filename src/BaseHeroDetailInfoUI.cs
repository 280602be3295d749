/*
 * Builds the hero detail popup. After loading its prefab it binds a confirm button, six relation
 * rows of title and value labels with an extra value label on the first row, an empty-info node,
 * five team-level rows each pairing a value label with a foreground sprite, and a title label.
 * Only the confirm button receives a click handler; the other fields are references for code
 * elsewhere to fill in. Base initialisation runs last, once every binding is set.
 */
using UnityEngine;

public class BaseHeroDetailInfoUI : UIBase
{
    public UIZoomButton btnConfirm;
    public UIEventListener btnConfirmListener;
    public UILabel relationTitle1;
    public UILabel relationValue1;
    public UILabel relationValue1Extra;
    public UILabel relationTitle2;
    public UILabel relationValue2;
    public UILabel relationTitle3;
    public UILabel relationValue3;
    public UILabel relationTitle4;
    public UILabel relationValue4;
    public UILabel relationTitle5;
    public UILabel relationValue5;
    public UILabel relationTitle6;
    public UILabel relationValue6;
    public Transform emptyInfo;
    public UILabel teamLevelValue1;
    public UISprite foreground1;
    public UILabel teamLevelValue2;
    public UISprite foreground2;
    public UILabel teamLevelValue3;
    public UISprite foreground3;
    public UISprite foreground4;
    public UILabel teamLevelValue4;
    public UISprite foreground5;
    public UILabel teamLevelValue5;
    public UILabel title;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        // The Find calls below depend on this load happening first; with assetId null the default
        // Prefabs/Gui/HeroDetailInfoUI is used, otherwise the assetId prefab must contain the same
        // child paths for the fields to bind.
        UIBase.LoadUIPrefab((this.assetId == null) ? ("Prefabs/Gui/HeroDetailInfoUI") : this.assetId, trans, false);
        this.btnConfirm = ObjectUtil.Find<UIZoomButton>("DetailInfo/BtnConfirm", trans);
        // If no DetailInfo/BtnConfirm node is found, btnConfirmListener stays null and the popup
        // has no wired confirm click.
        if(this.btnConfirm != null)
        {
            this.btnConfirmListener = UIEventListener.Get(this.btnConfirm.gameObject);
            this.btnConfirmListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // Relation row N lives under DetailInfo/Relations/RelationN and supplies RelationTitleN
        // and RelationValueN; only row 1 adds RelationValue1Extra, so code that fills rows must
        // not expect an extra label on rows 2 to 6.
        this.relationTitle1 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation1/RelationTitle1", trans);
        this.relationValue1 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation1/RelationValue1", trans);
        this.relationValue1Extra = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation1/RelationValue1Extra", trans);
        this.relationTitle2 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation2/RelationTitle2", trans);
        this.relationValue2 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation2/RelationValue2", trans);
        this.relationTitle3 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation3/RelationTitle3", trans);
        this.relationValue3 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation3/RelationValue3", trans);
        this.relationTitle4 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation4/RelationTitle4", trans);
        this.relationValue4 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation4/RelationValue4", trans);
        this.relationTitle5 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation5/RelationTitle5", trans);
        this.relationValue5 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation5/RelationValue5", trans);
        this.relationTitle6 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation6/RelationTitle6", trans);
        this.relationValue6 = ObjectUtil.Find<UILabel>("DetailInfo/Relations/Relation6/RelationValue6", trans);
        // EmptyInfo is a sibling of the relation rows under Relations, not part of any single row.
        this.emptyInfo = ObjectUtil.Find<Transform>("DetailInfo/Relations/EmptyInfo", trans);
        // Team-level row N is DetailInfo/TeamLevel/TeamLevelN holding TeamLevelValueN and
        // ForegroundN; for rows 4 and 5 the sprite is bound before the label, which changes only
        // lookup order, not which field gets which node.
        this.teamLevelValue1 = ObjectUtil.Find<UILabel>("DetailInfo/TeamLevel/TeamLevel1/TeamLevelValue1", trans);
        this.foreground1 = ObjectUtil.Find<UISprite>("DetailInfo/TeamLevel/TeamLevel1/Foreground1", trans);
        this.teamLevelValue2 = ObjectUtil.Find<UILabel>("DetailInfo/TeamLevel/TeamLevel2/TeamLevelValue2", trans);
        this.foreground2 = ObjectUtil.Find<UISprite>("DetailInfo/TeamLevel/TeamLevel2/Foreground2", trans);
        this.teamLevelValue3 = ObjectUtil.Find<UILabel>("DetailInfo/TeamLevel/TeamLevel3/TeamLevelValue3", trans);
        this.foreground3 = ObjectUtil.Find<UISprite>("DetailInfo/TeamLevel/TeamLevel3/Foreground3", trans);
        this.foreground4 = ObjectUtil.Find<UISprite>("DetailInfo/TeamLevel/TeamLevel4/Foreground4", trans);
        this.teamLevelValue4 = ObjectUtil.Find<UILabel>("DetailInfo/TeamLevel/TeamLevel4/TeamLevelValue4", trans);
        this.foreground5 = ObjectUtil.Find<UISprite>("DetailInfo/TeamLevel/TeamLevel5/Foreground5", trans);
        this.teamLevelValue5 = ObjectUtil.Find<UILabel>("DetailInfo/TeamLevel/TeamLevel5/TeamLevelValue5", trans);
        // The title label sits directly under DetailInfo, outside both the relation and team-level
        // groups.
        this.title = ObjectUtil.Find<UILabel>("DetailInfo/Title", trans);

        // Runs only after every field above has been assigned.
        base.Initialite(buttonType, tips);
    }
}
