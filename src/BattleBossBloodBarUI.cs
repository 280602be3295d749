/*
 * Controls the boss health bar: a slider with two foreground layers, a text label, a buff bar and
 * a looping particle effect that follows the edge of the fill. Initialite finds the children,
 * creates the effect under the bar on the UIForward layer and records the bar's resting position.
 * One setter takes a fraction and shows percent text; the other takes current and maximum health
 * and shows "cur/max". Both can reset the second layer's BloodBarDelEffect. SetBossHpBarVisible
 * slides the bar in or out from 200 units above its resting position, and Update keeps the effect
 * at the fill edge.
 */
using UnityEngine;

public class BattleBossBloodBarUI : UITemplate
{
    /// <summary>
    /// boss血条gameObject实例
    /// </summary>
    public GameObject bossHpBar;
    /// <summary>
    /// boss血条UISlider组件
    /// </summary>
    public UISlider bossHpBarSlider;
    /// <summary>
    /// boss第1层血条UIWidget组件
    /// </summary>
    public UIWidget bossHpBarFore;
    /// <summary>
    /// boss第2层血条UIWidget组件
    /// </summary>
    public UIWidget bossHpBarFore2;
    /// <summary>
    /// boss血量文字
    /// </summary>
    public UILabel bossHpBarLabel;

    public BuffBarUI buffBar;
    /// <summary>
    /// boss血条gameObject实例层级uieffect特效
    /// </summary>
    private ParticlesCtrl bossHealthBarEffect;
    /// <summary>
    /// Holds the last requested visibility so repeat requests for the same state are ignored;
    /// because it starts true, a first request to show does nothing.
    /// </summary>
    public bool isActive = true;
    /// <summary>
    /// The resting local position captured in Initialite; both slide tweens are measured from it.
    /// </summary>
    private Vector3 oldPosition;
    protected override void Initialite()
    {
        base.Initialite();
        bossHpBar = ObjectUtil.Find("Progress", transform).gameObject;//获取boss血条实例gameObject组件
        bossHpBarSlider = bossHpBar.GetComponent<UISlider>();
        bossHpBarFore = ObjectUtil.Find("Progress/Foreground", transform).GetComponent<UIWidget>();
        bossHpBarFore2 = ObjectUtil.Find("Progress/Foreground2", transform).GetComponent<UIWidget>();
        bossHpBarLabel = ObjectUtil.Find("Progress/Label", transform).GetComponent<UILabel>();
        buffBar = ObjectUtil.Find<BuffBarUI>("Progress/BuffBar", transform);
        bossHealthBarEffect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/GuaiXuetiao", true);//boss血条层级uieffect
        bossHealthBarEffect.AddTo(bossHpBar.transform);
        NGUITools.SetLayer(bossHealthBarEffect.gameObject, LayerMask.NameToLayer("UIForward"));//改变层级后才能显示
        bossHealthBarEffect.transform.localRotation = Quaternion.AngleAxis(-90, Vector3.up);
        bossHealthBarEffect.transform.localScale = Vector3.one * 320f;//放大特效
        bossHealthBarEffect.Play(-1f);
        oldPosition = bossHpBar.transform.localPosition;

    }

    /// <summary>
    /// 设置boss血条的长度
    /// </summary>
    /// <param name="percent">boss血条进度值</param>
    public void SetBossHpBarValue(float percent, bool reset)
    {
        float a = Mathf.Clamp(percent, 0, 1);//确保percent的值在0-1之间
        string text = string.Format("{0}%", Mathf.RoundToInt(a * 100f));
        // The label, the effect and the foreground visibility are refreshed only when the fill
        // changes.
        if (bossHpBarSlider.value != a)
        {
            bossHpBarSlider.value = a;

            bossHpBarLabel.text = text;

            // The edge effect is hidden once the fill reaches 0.
            bossHealthBarEffect.gameObject.SetActive(a > 0);
            bossHpBarFore.enabled = bossHpBarFore.drawRegion.z > bossHpBarFore.border.x / bossHpBarFore.width;
        }

        if (reset)
        {
            // In this overload BloodBarDelEffect is not null-checked, so Foreground2 must carry
            // one whenever reset is true.
            bossHpBarFore2.GetComponent<BloodBarDelEffect>().Reset();
        }
    }

    /// <summary>
    /// 设置boss血条的长度
    /// </summary>
    /// <param name="curValue">boss当前血量</param>
    /// <param name="maxValue">boss最大血量</param>
    public void SetBossHpBarValue( int curValue,  int maxValue ,bool reset)
    {
        // Example: 750 of 1000 gives a 0.75 fill and the text "750/1000"; a negative current value
        // clamps the fill to 0 but still prints the raw number.
        float percent = (float)curValue / (float)maxValue;
        float a = Mathf.Clamp(percent, 0, 1);
        string text = string.Format("{0}/{1}", curValue, maxValue);
        if(bossHpBarSlider==null)
        {
            return;
        }
        // The text is written on every call, even when the fill is unchanged, because different
        // numbers can give the same fraction.
        bossHpBarLabel.text = text;
        if (bossHpBarSlider.value != a)
        {
            bossHpBarSlider.value = a;

            bossHealthBarEffect.gameObject.SetActive(a > 0);
            bossHpBarFore.enabled = bossHpBarFore.drawRegion.z > bossHpBarFore.border.x / bossHpBarFore.width;
        }
        if (reset && bossHpBarFore2 !=null)
        {
            BloodBarDelEffect bd = bossHpBarFore2.GetComponent<BloodBarDelEffect>();
            if(bd != null)
            {
                bd.Reset();
            }
            
        }
        
    }

    public void SetBossHpBarVisible(bool v, bool anim)//动画传入是否显示血条
    {
        if (isActive != v)
        {
            // The flag is set before the tween starts, so a show request that arrives during the
            // hide slide is accepted and starts the show tween.
            isActive = v;
            if (anim)
            {
                if (v)
                {
                    bossHpBar.SetActive(true);
                    var tw = UITweener.Begin<TweenPosition>(bossHpBar, 0.5f);
                    // Cleared because NGUI's Begin reuses the object's existing TweenPosition,
                    // whose one-shot hide callback would otherwise deactivate the bar when the
                    // show finishes.
                    tw.onFinished.Clear();
                    tw.from = oldPosition + Vector3.up * 200f;
                    tw.to = oldPosition;
                    tw.method = UITweener.Method.EaseIn;
                    tw.worldSpace = false;
                }
                else
                {

                    // Hiding takes 2 s against 0.5 s for showing, eases out, and rises 200 units.
                    var tw = UITweener.Begin<TweenPosition>(bossHpBar, 2f);
                    tw.from = oldPosition;
                    tw.to = oldPosition + Vector3.up * 200f;
                    tw.method = UITweener.Method.EaseOut;
                    tw.worldSpace = false;
                    // The final true makes the callback run once; when the slide ends it
                    // deactivates the bar and clears FightMain's current boss.
                    EventDelegate.Add(tw.onFinished, () =>
                    {
                        bossHpBar.SetActive(false);
                        FightMain.Instance.curBoss = null;
                    }, true);
                }
            }
            else
            {
                // Without animation the bar switches at once and curBoss is left unchanged.
                bossHpBar.SetActive(v);
            }
        }
    }

    void UpdateBossHpBarEffect()//修饰特效
    {
        if (!bossHpBar.activeSelf || bossHealthBarEffect == null ||  !bossHealthBarEffect.gameObject.activeSelf)
        {
            return;
        }
        // Puts the effect at the fill edge plus 10: a fill of 0.5 on a bar 400 wide places it at x
        // = 210.
        bossHealthBarEffect.transform.localPosition = new Vector3(bossHpBarFore.drawRegion.z * bossHpBarFore.width+10f, 1.4f, 0);

    }

    void Update()
    {
        UpdateBossHpBarEffect();
    }
}
