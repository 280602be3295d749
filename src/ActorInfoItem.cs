/*
 * Drives one hero's battle info panel: a health bar with percent text, a portrait, a level label,
 * a skill cooldown fill and an optional PVP buff icon. Initialite finds the widgets under
 * "Content" and adds a ShakeE component to it. OnDataChange sets the portrait and buff icon when
 * the bound FightHero changes. Update then refreshes level, health, death tint and cooldown every
 * frame from that hero, and the health setter keeps the last value so that a drop in health shakes
 * the panel.
 */
using UnityEngine;

/// <summary>
/// 显示角色血条、离场实体ui
/// </summary>
public class ActorInfoItem : UITemplate 
{
    /// <summary>
    /// Casts the template's data to FightHero, giving null when nothing is bound or the data is
    /// another type; Update checks for that before reading it.
    /// </summary>
    public FightHero profile { get { return this.data as FightHero; } }
    private Transform mContent;
    private UISlider mHpBar;
    private UILabel mHpText;
    private UITexture mHeaderIcon;
    private UILabel mLevel;
    private UIWidget mHpFore;
    private UISprite mCd;
    private UITexture mBuff;
    private ShakeE mShake;
    /// <summary>
    /// Last health fraction passed to SetHpBarValue, kept unclamped and compared with the next call
    /// to detect damage.
    /// </summary>
    float oldValue = 0f;

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        mHeaderIcon.mainTexture = Util.GetIconTexture(profile.data.icon, false);
        // The buff icon is hidden first so a rebound hero does not keep a stale icon; it is shown
        // again only in PVP when GetPVPBuff returns something.
        mBuff.enabled = false;
        if (FightMain.Instance != null && FightMain.Instance.IsPVP())
        {
            var pvpBuff = profile.data.userHero.GetPVPBuff();
            if (pvpBuff != null)
            {
                mBuff.enabled = true;
                // The texture comes from BuffRender.icons indexed by extraBuff, not from the
                // returned pvpBuff object.
                mBuff.mainTexture = Util.GetIconTexture(BuffRender.icons[profile.data.userHero.extraBuff], false);
            }
        }
    }

    protected override void Initialite()
    {
        base.Initialite();
        mContent = transform.Find("Content");
        mHpBar = ObjectUtil.Find("Progress Bar", mContent).GetComponent<UISlider>();
        mHpText = ObjectUtil.Find("Progress Bar/Label", mContent).GetComponent<UILabel>();
        mHpFore = ObjectUtil.Find("Progress Bar/Foreground", mContent).GetComponent<UIWidget>();
        mHeaderIcon = ObjectUtil.Find("Icon", mContent).GetComponent<UITexture>();
        mLevel = ObjectUtil.Find("Label", mContent).GetComponent<UILabel>();
        mCd = ObjectUtil.Find<UISprite>("Cd", mContent);
        mBuff = ObjectUtil.Find<UITexture>("Buff", mContent);
        mShake = mContent.gameObject.AddComponent<ShakeE>();
        mShake.shakeVector = new Vector3(1,1,0);
        mShake.changePosition = true;
    }

    /// <summary>
    /// 设置血条的长度，0-1
    /// </summary>
    /// <param name="percent"></param>
    public void SetHpBarValue(float percent)
    {
        if(mHpBar == null || mHpText == null)
            return;
        // Example: percent 0.456 stays 0.456 and shows "46%"; percent 1.3 clamps to 1 and shows
        // "100%".
        float a = Mathf.Clamp(percent, 0, 1);
        string text = string.Format("{0}%", Mathf.RoundToInt(a * 100f));
        // Hides the foreground when its filled fraction is smaller than its left border's share of
        // the width, e.g. border 10 on width 200 hides it below 0.05.
        mHpFore.enabled = mHpFore.drawRegion.z > mHpFore.border.x / mHpFore.width;
        if (mHpBar.value != a) mHpBar.value = a;
        if (mHpText.text != text) mHpText.text = text;

        // Compares the raw percent, so any decrease triggers a shake, even one outside 0..1; a
        // rise or an equal value does not.
        if (percent < oldValue)
        {
            mShake.StartShake(1, 0.3f, 5f, 0.005f, 0);
        }

        oldValue = percent;
    }

    public void SetSkillCd(FightSkillData skill)
    {
        if (mCd != null && skill != null)
        {
            float cur = skill.GetTime(0);
            float max = skill.GetCDTime(0);

            // Fill is 1 minus cur/max, clamped to 0..1, read at skill level 0: cur 2 with max 8
            // gives 0.75.
            mCd.fillAmount = Mathf.Clamp01(1f - cur / max);
        }
    }

    /// <summary>
    /// 设置等级
    /// </summary>
    /// <param name="level"></param>
    public void SetLevel(int level)
    {
        var lv = string.Format("Lv.{0}", level);
        mLevel.text = lv;
    }

    /// <summary>
    /// 设置死亡颜色
    /// </summary>
    /// <param name="toggle"></param>
    public void SetDieColor(bool toggle)
    {
        if (toggle)
        {
            // Red marks a hero whose health is at or below zero; white gives the texture back its
            // own colours.
            mHeaderIcon.color = new Color(1f, 0f, 0f);
        }
        else
        {
            mHeaderIcon.color = new Color(1f, 1f, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (profile != null)
        {
            SetLevel(profile.data.level);
            // The unclamped fraction is passed so SetHpBarValue can compare it with oldValue
            // before clamping it for display.
            SetHpBarValue(profile.health / profile.data.maxHealth);
            SetDieColor(profile.health <= 0);
            SetSkillCd(profile.data.activeSkill);
        }
    }
}
