/*
 * Binds this panel's widgets to fields by fixed relative paths under its own transform. The left
 * area covers the boss picture, health bar, friend info, model loader, timers and award text, and
 * the right area covers challenge counters and a fight panel with three buttons and three tag
 * sprites. All three buttons share ButtonClickHandler. This override neither loads a prefab nor
 * calls the base Initialite.
 */
using UnityEngine;

public class BaseFriendBossUI : UITemplate
{
    #region 属性
    public UITexture bossBackGround;
    public BattleBossBloodBarUI bossHpBar;
    public UILabel title;
    public UISprite vipTag;
    public UILabel friendName;
    public UIModelLoader heroPanel;
    public UILabel timeValue;
    public UILabel runTimeTitle;
    public UILabel timeInfoTitle;
    public UILabel nextTimeValue;
    public UILabel awardTitle;
    public UIRichText awardValue;
    public UILabel challengeRecoveryValue;
    public UILabel challengeCountValue;
    public UnityEngine.Transform fightPanel;
    public UIZoomButton btn1;
    public UIEventListener btn1Listener;
    public UIZoomButton btn2;
    public UIEventListener btn2Listener;
    public UIZoomButton btn3;
    public UIEventListener btn3Listener;
    public UISprite tag1;
    public UISprite tag2;
    public UISprite tag3;
    #endregion 属性

    #region 初始化
    /// <summary>
    /// A lookup that misses leaves its field null. Only the buttons are checked for null before
    /// being used.
    /// </summary>
    protected override void Initialite ()
    {
        UnityEngine.Transform trans = this.transform;
        this.bossBackGround = ObjectUtil.Find<UITexture>("LeftArea/BossBackGround", trans);
        // The health bar is fetched as a BattleBossBloodBarUI component on the BossHpBar object,
        // so that object must carry that component for the lookup to succeed.
        this.bossHpBar = ObjectUtil.Find<BattleBossBloodBarUI>("LeftArea/BossHpBar", trans);
        this.title = ObjectUtil.Find<UILabel>("LeftArea/FriendInfo/Title", trans);
        this.vipTag = ObjectUtil.Find<UISprite>("LeftArea/FriendInfo/VipTag", trans);
        this.friendName = ObjectUtil.Find<UILabel>("LeftArea/FriendInfo/FriendName", trans);
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("LeftArea/HeroPanel", trans);
        this.timeValue = ObjectUtil.Find<UILabel>("LeftArea/TimeInfo/TimeValue", trans);
        this.runTimeTitle = ObjectUtil.Find<UILabel>("LeftArea/TimeInfo/RunTimeTitle", trans);
        // The field names do not match their parent paths one to one: runTimeTitle lives under
        // TimeInfo, while timeInfoTitle lives under NextTimeInfo.
        this.timeInfoTitle = ObjectUtil.Find<UILabel>("LeftArea/NextTimeInfo/TimeInfoTitle", trans);
        this.nextTimeValue = ObjectUtil.Find<UILabel>("LeftArea/NextTimeInfo/NextTimeValue", trans);
        this.awardTitle = ObjectUtil.Find<UILabel>("LeftArea/AwardInfo/AwardTitle", trans);
        // The award value is a UIRichText rather than a plain UILabel, unlike the other text
        // fields here.
        this.awardValue = ObjectUtil.Find<UIRichText>("LeftArea/AwardInfo/AwardValue", trans);
        this.challengeRecoveryValue = ObjectUtil.Find<UILabel>("RightArea/ChallengeRecover/ChallengeRecoveryValue", trans);
        this.challengeCountValue = ObjectUtil.Find<UILabel>("RightArea/LeftChallengeTimes/ChallengeCountValue", trans);
        this.fightPanel = ObjectUtil.Find<UnityEngine.Transform>("RightArea/FightPanel", trans);
        // Each fight button gets the same handler through UIEventListener.Get. The handler
        // receives the clicked GameObject, which is how the three buttons are told apart.
        this.btn1 = ObjectUtil.Find<UIZoomButton>("RightArea/FightPanel/btn1", trans);
        if (this.btn1 != null)
        {
            this.btn1Listener = UIEventListener.Get(this.btn1.gameObject);
            this.btn1Listener.onClick = ButtonClickHandler;
        }
        this.btn2 = ObjectUtil.Find<UIZoomButton>("RightArea/FightPanel/btn2", trans);
        if (this.btn2 != null)
        {
            this.btn2Listener = UIEventListener.Get(this.btn2.gameObject);
            this.btn2Listener.onClick = ButtonClickHandler;
        }
        this.btn3 = ObjectUtil.Find<UIZoomButton>("RightArea/FightPanel/btn3", trans);
        if (this.btn3 != null)
        {
            this.btn3Listener = UIEventListener.Get(this.btn3.gameObject);
            this.btn3Listener.onClick = ButtonClickHandler;
        }
        // Tag1 to Tag3 are siblings of the buttons under FightPanel, not children of them, so they
        // are found by their own paths.
        this.tag1 = ObjectUtil.Find<UISprite>("RightArea/FightPanel/Tag1", trans);
        this.tag2 = ObjectUtil.Find<UISprite>("RightArea/FightPanel/Tag2", trans);
        this.tag3 = ObjectUtil.Find<UISprite>("RightArea/FightPanel/Tag3", trans);
    }
    #endregion 初始化
}
