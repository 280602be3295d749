/*
 * Binds a limited-dungeon list prefab to its fields. Initialite loads the prefab under this
 * transform and resolves five cells, Cell0 to Cell4 under GameObject/items, each with the same
 * seven widgets. It also resolves a label, a time value and a title. No click handler is wired in
 * this class; the base Initialite runs once every field is set.
 */
using UnityEngine;

public class BaseLimitDungeonUI : UIBase
{

    /// <summary>
    /// items is the UIGroup holding the five cells, but the cell widgets are resolved by full paths
    /// from the root, not through this group.
    /// </summary>
    public UIGroup items;
    /// <summary>
    /// Cell fields follow one scheme: a field with no suffix belongs to Cell0 and a suffix n to
    /// Celln, e.g. lockLabel3 is GameObject/items/Cell3/Lock/LockLabel.
    /// </summary>
    public UILabel txtCost;
    public UILabel txtNum;
    /// <summary>
    /// In each cell, LockLabel, SpriteLock and SpriteMask share the Lock child, while TxtCost and
    /// TxtNum share Desc.
    /// </summary>
    public UILabel lockLabel;
    public UISprite spriteLock;
    public UISprite spriteMask;
    /// <summary>
    /// In every cell this is typed as UITexture despite its name, while the paired
    /// spriteDifficultText is a UISprite.
    /// </summary>
    public UITexture spriteDifficult;
    public UISprite spriteDifficultText;
    public UILabel txtCost1;
    public UILabel txtNum1;
    public UILabel lockLabel1;
    public UISprite spriteLock1;
    public UISprite spriteMask1;
    public UITexture spriteDifficult1;
    public UISprite spriteDifficultText1;
    public UILabel txtCost2;
    public UILabel txtNum2;
    public UILabel lockLabel2;
    public UISprite spriteLock2;
    public UISprite spriteMask2;
    public UITexture spriteDifficult2;
    public UISprite spriteDifficultText2;
    public UILabel txtCost3;
    public UILabel txtNum3;
    public UILabel lockLabel3;
    public UISprite spriteLock3;
    public UISprite spriteMask3;
    public UITexture spriteDifficult3;
    public UISprite spriteDifficultText3;
    public UILabel txtCost4;
    public UILabel txtNum4;
    public UILabel lockLabel4;
    public UISprite spriteLock4;
    public UISprite spriteMask4;
    public UITexture spriteDifficult4;
    public UISprite spriteDifficultText4;
    /// <summary>
    /// These three sit outside the cells, directly under GameObject or one level below it.
    /// </summary>
    public UILabel label1;
    public UILabel timeValue;
    public UILabel titleName;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        var parent = this.transform;
        // A non-null assetId replaces the default LimitDungeonUI prefab path.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/LimitDungeonUI" : assetId, parent, false);
        // Nothing here iterates over the cells, so a sixth cell in the prefab needs its own fields
        // and lookups.
        this.items = ObjectUtil.Find<UIGroup>("GameObject/items", parent);
        // The Cell0 block has seven lookups; it repeats below with only the index in the path
        // changed, for Cell1 through Cell4.
        this.txtCost = ObjectUtil.Find<UILabel>("GameObject/items/Cell0/Desc/TxtCost", parent);
        this.txtNum = ObjectUtil.Find<UILabel>("GameObject/items/Cell0/Desc/TxtNum", parent);
        this.lockLabel = ObjectUtil.Find<UILabel>("GameObject/items/Cell0/Lock/LockLabel", parent);
        this.spriteLock = ObjectUtil.Find<UISprite>("GameObject/items/Cell0/Lock/SpriteLock", parent);
        this.spriteMask = ObjectUtil.Find<UISprite>("GameObject/items/Cell0/Lock/SpriteMask", parent);
        this.spriteDifficult = ObjectUtil.Find<UITexture>("GameObject/items/Cell0/SpriteDifficult", parent);
        this.spriteDifficultText = ObjectUtil.Find<UISprite>("GameObject/items/Cell0/SpriteDifficultText", parent);
        this.txtCost1 = ObjectUtil.Find<UILabel>("GameObject/items/Cell1/Desc/TxtCost", parent);
        this.txtNum1 = ObjectUtil.Find<UILabel>("GameObject/items/Cell1/Desc/TxtNum", parent);
        this.lockLabel1 = ObjectUtil.Find<UILabel>("GameObject/items/Cell1/Lock/LockLabel", parent);
        this.spriteLock1 = ObjectUtil.Find<UISprite>("GameObject/items/Cell1/Lock/SpriteLock", parent);
        this.spriteMask1 = ObjectUtil.Find<UISprite>("GameObject/items/Cell1/Lock/SpriteMask", parent);
        this.spriteDifficult1 = ObjectUtil.Find<UITexture>("GameObject/items/Cell1/SpriteDifficult", parent);
        this.spriteDifficultText1 = ObjectUtil.Find<UISprite>("GameObject/items/Cell1/SpriteDifficultText", parent);
        this.txtCost2 = ObjectUtil.Find<UILabel>("GameObject/items/Cell2/Desc/TxtCost", parent);
        this.txtNum2 = ObjectUtil.Find<UILabel>("GameObject/items/Cell2/Desc/TxtNum", parent);
        this.lockLabel2 = ObjectUtil.Find<UILabel>("GameObject/items/Cell2/Lock/LockLabel", parent);
        this.spriteLock2 = ObjectUtil.Find<UISprite>("GameObject/items/Cell2/Lock/SpriteLock", parent);
        this.spriteMask2 = ObjectUtil.Find<UISprite>("GameObject/items/Cell2/Lock/SpriteMask", parent);
        this.spriteDifficult2 = ObjectUtil.Find<UITexture>("GameObject/items/Cell2/SpriteDifficult", parent);
        this.spriteDifficultText2 = ObjectUtil.Find<UISprite>("GameObject/items/Cell2/SpriteDifficultText", parent);
        this.txtCost3 = ObjectUtil.Find<UILabel>("GameObject/items/Cell3/Desc/TxtCost", parent);
        this.txtNum3 = ObjectUtil.Find<UILabel>("GameObject/items/Cell3/Desc/TxtNum", parent);
        this.lockLabel3 = ObjectUtil.Find<UILabel>("GameObject/items/Cell3/Lock/LockLabel", parent);
        this.spriteLock3 = ObjectUtil.Find<UISprite>("GameObject/items/Cell3/Lock/SpriteLock", parent);
        this.spriteMask3 = ObjectUtil.Find<UISprite>("GameObject/items/Cell3/Lock/SpriteMask", parent);
        this.spriteDifficult3 = ObjectUtil.Find<UITexture>("GameObject/items/Cell3/SpriteDifficult", parent);
        this.spriteDifficultText3 = ObjectUtil.Find<UISprite>("GameObject/items/Cell3/SpriteDifficultText", parent);
        // Cell4 is the last cell resolved, which makes five cells with indices 0 to 4.
        this.txtCost4 = ObjectUtil.Find<UILabel>("GameObject/items/Cell4/Desc/TxtCost", parent);
        this.txtNum4 = ObjectUtil.Find<UILabel>("GameObject/items/Cell4/Desc/TxtNum", parent);
        this.lockLabel4 = ObjectUtil.Find<UILabel>("GameObject/items/Cell4/Lock/LockLabel", parent);
        this.spriteLock4 = ObjectUtil.Find<UISprite>("GameObject/items/Cell4/Lock/SpriteLock", parent);
        this.spriteMask4 = ObjectUtil.Find<UISprite>("GameObject/items/Cell4/Lock/SpriteMask", parent);
        this.spriteDifficult4 = ObjectUtil.Find<UITexture>("GameObject/items/Cell4/SpriteDifficult", parent);
        this.spriteDifficultText4 = ObjectUtil.Find<UISprite>("GameObject/items/Cell4/SpriteDifficultText", parent);
        this.label1 = ObjectUtil.Find<UILabel>("GameObject/Label1", parent);
        this.timeValue = ObjectUtil.Find<UILabel>("GameObject/TimeInfo/TimeValue", parent);
        this.titleName = ObjectUtil.Find<UILabel>("GameObject/Title/TitleName", parent);

        // Called only after all 39 fields are assigned.
        base.Initialite(buttonType, tips);
    }
}
