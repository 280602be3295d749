/*
 * Builds a friend-visit screen: it loads a prefab under this object, looks up labels, four buttons
 * and three hero slots by hierarchy path, and stores them in public fields. Each button found gets
 * a click listener, and the base setup runs only after every lookup is done.
 */
using UnityEngine;
public class BaseVisitFirend : UIBase {
    public BaseVisitFirend() {
    }
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null) {
        Transform _myTrans = this.transform;
        // A null assetId falls back to the default prefab path; any other value, even an empty
        // string, is used as given.
        UIBase.LoadUIPrefab((this.assetId == null) ? "Prefabs/Gui/VisitFirend" : this.assetId, this.transform, false);
        this.alreadyText = ObjectUtil.Find<UILabel>("AlreadyText", _myTrans);
        this.btnAdd = ObjectUtil.Find<UIZoomButton>("BtnAdd", _myTrans);
        // Each button is optional. If the prefab lacks it, both the button and its listener field
        // stay null, so code using them must check first.
        if (this.btnAdd != null) {
            this.btnAddListener = UIEventListener.Get(this.btnAdd.gameObject);
            // All four buttons share this one handler, so it must tell them apart by the object
            // passed in.
            this.btnAddListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnBack = ObjectUtil.Find<UIZoomButton>("BtnBack", _myTrans);
        if (this.btnBack != null) {
            this.btnBackListener = UIEventListener.Get(this.btnBack.gameObject);
            this.btnBackListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnCombat = ObjectUtil.Find<UIZoomButton>("BtnCombat", _myTrans);
        if (this.btnCombat != null) {
            this.btnCombatListener = UIEventListener.Get(this.btnCombat.gameObject);
            this.btnCombatListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnVisit = ObjectUtil.Find<UIZoomButton>("BtnVisit", _myTrans);
        if (this.btnVisit != null) {
            this.btnVisitListener = UIEventListener.Get(this.btnVisit.gameObject);
            this.btnVisitListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.title = ObjectUtil.Find<UILabel>("Title", _myTrans);
        // These paths are relative to this transform. Renaming or moving a node in the prefab
        // makes its field null here without any error.
        this.fightLabel = ObjectUtil.Find<UITextCounter>("TopLeftAnchor/Fight/FightLabel", _myTrans);
        this.levelLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Level/LevelLabel", _myTrans);
        this.nameLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Name/NameLabel", _myTrans);
        this.vipLabel = ObjectUtil.Find<UILabel>("TopLeftAnchor/Vip/VipLabel", _myTrans);
        this.heroList = ObjectUtil.Find<UIGroup>("UIBoard/HeroList", _myTrans);
        // The hero slots are fixed at three named children of HeroList.
        this.hero0 = ObjectUtil.Find<VisitFriendRender>("UIBoard/HeroList/Hero0", _myTrans);
        this.hero1 = ObjectUtil.Find<VisitFriendRender>("UIBoard/HeroList/Hero1", _myTrans);
        this.hero2 = ObjectUtil.Find<VisitFriendRender>("UIBoard/HeroList/Hero2", _myTrans);
        // The base setup is called last, so every field above is already set when it runs.
        base.Initialite(buttonType, tips);
    }
    public UILabel alreadyText;
    public UIZoomButton btnAdd;
    public UIEventListener btnAddListener;
    public UIZoomButton btnBack;
    public UIEventListener btnBackListener;
    public UIZoomButton btnCombat;
    public UIEventListener btnCombatListener;
    public UIZoomButton btnVisit;
    public UIEventListener btnVisitListener;
    public UILabel title;
    public UITextCounter fightLabel;
    public UILabel levelLabel;
    public UILabel nameLabel;
    public UILabel vipLabel;
    public UIGroup heroList;
    public VisitFriendRender hero0;
    public VisitFriendRender hero1;
    public VisitFriendRender hero2;
}
