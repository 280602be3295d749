/*
 * Drives one stage row in the stage list. It binds a StageInfoData to the boss icon, stage number,
 * ability and energy texts, drop item, stars and lock overlay, and opens the fight preparation
 * panel when the challenge button is pressed. Star and unlock animations are not played on bind.
 * TollgateUI calls StartStarAnim and StartUnLockAnim afterwards, while OnDataChange draws the
 * displayed star count and leaves the lock overlay on for newly unlocked stages, so those
 * animations have a starting state.
 */
using UnityEngine;

public class TollgateRender : UITemplate {

    public UIZoomButton BtnChallenge;

    public UISprite Count;
    public UILabel CountLabel;

    public Transform Stars;
    public UISprite Star1;
    public UISprite Star2;
    public UISprite Star3;

    public Transform Lock;
    public UILabel TxtCost;
    public UILabel TxtFight;

    public ItemRender ItemIcon;
    public UILabel HeadLabel;
    public UITexture SpriteHead;

    public UILabel LockLabel;
    public UISprite SpriteLock;
    public UISprite SpriteMask;
    public UILabel TxtNum;

    public UISprite SpriteBkg;


    /// <summary>
    /// Star sprites in order, so StartStarAnim can turn a 1-based star number into an array index.
    /// </summary>
    UISprite[] StarIcons;


    protected override void Initialite() {
        SpriteBkg = ObjectUtil.Find<UISprite>("SpriteBkg", transform);
        Stars = ObjectUtil.Find("Stars", transform).GetComponent<Transform>();
        Star1 = ObjectUtil.Find<UISprite>("Stars/Sprite0", transform);
        Star2 = ObjectUtil.Find<UISprite>("Stars/Sprite1", transform);
        Star3 = ObjectUtil.Find<UISprite>("Stars/Sprite2", transform);

        Lock = ObjectUtil.Find("Lock", transform).GetComponent<Transform>();
        LockLabel = ObjectUtil.Find<UILabel>("Lock/LockLabel", transform);
        SpriteLock = ObjectUtil.Find<UISprite>("Lock/SpriteLock", transform);
        SpriteMask = ObjectUtil.Find<UISprite>("Lock/SpriteMask", transform);
        TxtCost = ObjectUtil.Find("Desc/TxtCost", transform).GetComponent<UILabel>();

        TxtFight = ObjectUtil.Find("Desc/TxtFight", transform).GetComponent<UILabel>();

        TxtNum = ObjectUtil.Find<UILabel>("Desc/TxtNum", transform);
        ItemIcon = ObjectUtil.Find("ItemIcon", transform).GetComponent<ItemRender>();

        HeadLabel = ObjectUtil.Find("LeftHead/HeadLabel", transform).GetComponent<UILabel>();
        SpriteHead = ObjectUtil.Find("LeftHead/SpriteHead", transform).GetComponent<UITexture>();
        Count = ObjectUtil.Find("LeftHead/Count", transform).GetComponent<UISprite>();
        CountLabel = ObjectUtil.Find("LeftHead/Count/CountLabel", transform).GetComponent<UILabel>();
        // The new-stage badge starts hidden; OnDataChange shows it only for new stages.
        Count.gameObject.SetActive(false);

        BtnChallenge = ObjectUtil.Find("BtnChallenge", transform).GetComponent<UIZoomButton>();

        StarIcons = new UISprite[] { Star1, Star2, Star3 };
        UIEventListener.Get(BtnChallenge.gameObject).onClick = onBtnChallengeHandler;
    }

    /// <summary>
    /// index is 1-based, from 1 to 3: index 2 pops Star2 through ToggleStar's scale animation.
    /// </summary>
    public void StartStarAnim(int index) {
        ToggleStar(StarIcons[index - 1], true, true);
    }

    public void StartUnLockAnim() {
        // Running tweens are stopped and the overlay is restored to fully visible, so a repeated
        // call starts from the same state.
        iTween.Stop(SpriteMask.gameObject);
        iTween.Stop(SpriteLock.gameObject);
        Lock.gameObject.SetActive(true);
        SpriteMask.enabled = true;
        SpriteLock.enabled = true;
        SpriteMask.alpha = 1;
        SpriteLock.alpha = 1;

        // The mask fades over 0.3 s, then the lock icon fades during the next 0.3 s while it
        // slides up 50 units over the full 0.6 s, so both finish together when UnLockAnimEnd runs.
        iTween.FadeTo(SpriteMask.gameObject, 0, 0.3f);
        iTween.FadeTo(SpriteLock.gameObject, iTween.Hash("alpha", 0f, "delay", 0.3f, "time", 0.3f));
        iTween.MoveTo(SpriteLock.gameObject, iTween.Hash("islocal", true, "position", new Vector3(-168, 50, 0), "time", 0.6f, "easeType", iTween.EaseType.easeInCirc, "oncomplete", new System.Action(UnLockAnimEnd)));
    }

    void UnLockAnimEnd() {
        // Restores alpha and the rest position after hiding the overlay, so a reused row can show
        // the lock again without leftover fade or offset.
        SpriteMask.alpha = 1;
        SpriteLock.alpha = 1;
        Lock.gameObject.SetActive(false);
        SpriteLock.transform.localPosition = new Vector3(-168, 0, 0);
    }


    protected override void OnSelectChange(bool selected) {
        base.OnSelectChange(selected);
        // Swaps between the two background sprites for selected and unselected rows.
        SpriteBkg.spriteName = selected ? "GOD_gk_tiao_2" : "GOD_gk_tiao_1";
    }

    protected override void OnDataChange(object data) {
        StageInfoData infoData = data as StageInfoData;

        MonsterInfoData boss = infoData.GetBoss();
        // Without a boss the head texture is cleared rather than left over from the stage
        // previously bound to this reused row.
        SpriteHead.mainTexture = boss == null ? null : Util.GetIconTexture(boss.GetIcon(), true);

        // Shows chapter and stage, e.g. chapter 2 stage 5 gives "2-5".
        HeadLabel.text = infoData.chapterId + "-" + infoData.stageNum;
        // The ability value is wrapped in an NGUI colour tag before it is placed into the
        // localized format.
        TxtFight.text = string.Format(Localization.Get("tollgate_needBattleNum"), "[FFFF00]" + infoData.ability);
        TxtCost.text = string.Format(Localization.Get("tollgate_needEnery"), infoData.energy);

        UserItemData curItem = infoData.GetDropGroup();
        ItemIcon.data = curItem;

        Count.gameObject.SetActive(infoData.IsNew());
        // The tip handler, clickable and collider are added only on the first bind. Later binds
        // reuse the handler and only update its item, so components are not stacked on a reused
        // row.
        if (ItemIcon.gameObject.GetComponent<TipsHandler>() == null) {
            TipsHandler handler = ItemIcon.gameObject.AddComponent<TipsHandler>();
            ItemIcon.gameObject.AddComponent<UIClickable>();
            handler.SetTypeBaseOnUserItem(curItem);
            BoxCollider boxCollider = ItemIcon.gameObject.AddComponent<BoxCollider>();
            // The collider is sized to the icon's widget bounds, so a tap anywhere on the icon
            // hits it.
            Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(ItemIcon.gameObject.transform, true);
            boxCollider.size = bound.size;
        } else {
            ItemIcon.gameObject.GetComponent<TipsHandler>().SetTypeBaseOnUserItem(curItem);
        }

        // Stars are hidden for locked stages and drawn from the displayed star count, which may
        // lag the earned count until TollgateUI animates the difference.
        Stars.gameObject.SetActive(infoData.IsUnlock());
        int star = infoData.GetDisplayStar();
        ToggleStar(Star1, star >= 1);
        ToggleStar(Star2, star >= 2);
        ToggleStar(Star3, star >= 3);

        // A locked stage disables the challenge button and keeps the lock overlay on.
        bool isUnlock = infoData.IsUnlock();
        BtnChallenge.disabled = !isUnlock;
        Lock.gameObject.SetActive(!isUnlock);
        SpriteLock.alpha = 1;
        SpriteLock.enabled = true;

        // A newly unlocked stage still shows the lock and mask, so StartUnLockAnim can fade them
        // away.
        if (infoData.isNewUnlock) {
            Lock.gameObject.SetActive(true);
            SpriteLock.enabled = true;
            SpriteMask.enabled = true;
        }

        TxtNum.enabled = false;
        LockLabel.enabled = false;
        // Puts the lock icon back at its rest position in case an unlock slide moved it.
        SpriteLock.transform.localPosition = new Vector3(-168, 0, 0);
    }

    public void ToggleStar(UISprite star, bool v, bool anim = false) {
        // Filled stars use a larger sprite (61 x 58) than empty ones (43 x 42).
        star.spriteName = v ? "GOD_gk_tubiao_xingxing" : "GOD_gk_tubiao_xingxing_di";
        star.width = v ? 61 : 43;
        star.height = v ? 58 : 42;
        // Stopping the tween first keeps an earlier scale animation from fighting the new state.
        iTween.Stop(star.gameObject);
        // Only a filled star animates: it jumps to 3 times its scale and shrinks back to normal
        // over 0.3 s.
        if (anim && v) {
            star.transform.localScale = Vector3.one * 3;
            iTween.ScaleTo(star.gameObject, Vector3.one, 0.3f);
        } else {
            star.transform.localScale = Vector3.one;
        }
    }


    protected void onBtnChallengeHandler(GameObject go) {
        // Presses are ignored when the button is off or no stage is bound.
        if (!BtnChallenge.enabled)
            return;
        if (data == null)
            return;

        // The stage is handed to the fight preparation panel through its static fields, which are
        // set before the panel is opened.
        FightPrepareUI.playMode = BattleMode.STAGE;
        FightPrepareUI.isPackage = false;
        FightPrepareUI.stageData = data as StageInfoData;
        UIManager.Open<FightPrepareUI>();
    }

    protected override void Terminate() { }


}
