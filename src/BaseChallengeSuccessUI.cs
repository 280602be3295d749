/*
 * Wires the challenge success screen. After loading its prefab, it routes the next, retry and OK
 * buttons to ButtonClickHandler and binds the score block, award slots, a texture and two titles.
 * The score block holds fragment and gold-coin rows with value labels, a performance area with a
 * score label, three tag sprites and an evaluation title, plus a player-info group. Award slots
 * are bound as four AwardInfo transforms under the Award group.
 */
using UnityEngine;

public class BaseChallengeSuccessUI : UIBase
{
    public UIZoomButton btnNext;
    public UIEventListener btnNextListener;
    public UIZoomButton btnRetry;
    public UIEventListener btnRetryListener;
    public UIZoomButton btnOk;
    public UIEventListener btnOkListener;
    public UnityEngine.Transform fragment;
    public UILabel fragmentValue;
    public UnityEngine.Transform goldCoin;
    public UILabel goldCoinValue;
    public UnityEngine.Transform performance;
    public UILabel limitDungeonScore;
    public UISprite performanceTag0;
    public UISprite performanceTag1;
    public UISprite performanceTag2;
    public UILabel titleEval;
    public UIGroup playerInfo;
    public UILabel titleScore;
    public UIGroup award;
    public UnityEngine.Transform awardInfo;
    public UnityEngine.Transform awardInfo1;
    public UnityEngine.Transform awardInfo2;
    public UnityEngine.Transform awardInfo3;
    public UITexture texture;
    public UILabel title2;
    public UILabel title;
    
    /// <summary>
    /// As on the other UIBase screens, the prefab is loaded before the lookups and base.Initialite
    /// runs after them.
    /// </summary>
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform parent = this.transform;
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/ChallengeSuccessUI" : this.assetId,parent, false);
        // All three buttons share one handler. A button whose lookup yields null is skipped,
        // leaving its field and listener null.
        this.btnNext = ObjectUtil.Find<UIZoomButton>("BtnNext", parent);
        if (this.btnNext != null)
        {
            this.btnNextListener = UIEventListener.Get(this.btnNext.gameObject);
            this.btnNextListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnRetry = ObjectUtil.Find<UIZoomButton>("BtnRetry", parent);
        if (this.btnRetry != null)
        {
            this.btnRetryListener = UIEventListener.Get(this.btnRetry.gameObject);
            this.btnRetryListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // The child name is spelled BtnOk here, unlike BtnOK on the boss main screen.
        this.btnOk = ObjectUtil.Find<UIZoomButton>("BtnOk", parent);
        if (this.btnOk != null)
        {
            this.btnOkListener = UIEventListener.Get(this.btnOk.gameObject);
            this.btnOkListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // Each Score row is bound twice, as the row Transform and as its value label, for example
        // fragment and fragmentValue.
        this.fragment = ObjectUtil.Find<Transform>("Score/Fragment", parent);
        this.fragmentValue = ObjectUtil.Find<UILabel>("Score/Fragment/FragmentValue", parent);
        this.goldCoin = ObjectUtil.Find<Transform>("Score/GoldCoin", parent);
        this.goldCoinValue = ObjectUtil.Find<UILabel>("Score/GoldCoin/GoldCoinValue", parent);
        this.performance = ObjectUtil.Find<Transform>("Score/Performance", parent);
        this.limitDungeonScore = ObjectUtil.Find<UILabel>("Score/Performance/limitDungeonScore", parent);
        // The tag sprites are numbered from 0, unlike the awardInfo fields, whose first field has
        // no suffix.
        this.performanceTag0 = ObjectUtil.Find<UISprite>("Score/Performance/PerformanceTag0", parent);
        this.performanceTag1 = ObjectUtil.Find<UISprite>("Score/Performance/PerformanceTag1", parent);
        this.performanceTag2 = ObjectUtil.Find<UISprite>("Score/Performance/PerformanceTag2", parent);
        this.titleEval = ObjectUtil.Find<UILabel>("Score/Performance/TitleEval", parent);
        this.playerInfo = ObjectUtil.Find<UIGroup>("Score/PlayerInfo", parent);
        this.titleScore = ObjectUtil.Find<UILabel>("Score/TitleScore", parent);
        this.award = ObjectUtil.Find<UIGroup>("Award", parent);
        // Field suffix and child index differ. awardInfo reads Award0 and awardInfo1 reads Award1,
        // but awardInfo2 reads Award3 and awardInfo3 reads Award2. Code that fills slots in field
        // order therefore visits Award0, Award1, Award3, Award2.
        this.awardInfo = ObjectUtil.Find<Transform>("Award/Award0/AwardInfo", parent);
        this.awardInfo1 = ObjectUtil.Find<Transform>("Award/Award1/AwardInfo", parent);
        this.awardInfo2 = ObjectUtil.Find<Transform>("Award/Award3/AwardInfo", parent);
        this.awardInfo3 = ObjectUtil.Find<Transform>("Award/Award2/AwardInfo", parent);
        // texture, title2 and title are root children outside Score and Award.
        this.texture = ObjectUtil.Find<UITexture>("Texture", parent);
        this.title2 = ObjectUtil.Find<UILabel>("Title2", parent);
        this.title = ObjectUtil.Find<UILabel>("Title", parent);
        base.Initialite(buttonType, tips);
    }
}
