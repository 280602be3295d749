/*
 * Drives one battle skill button. Each frame it reads the bound hero or skill, sets a star-indexed
 * progress ring and a rotating particle marker from elapsed time over cooldown, and greys the icon
 * with a countdown while the skill is at level zero or the hero's group is on shared cooldown. It
 * also toggles a looping effect and the button animation when the skill becomes usable. Initialite
 * must run first, because it looks up the child widgets and creates the two particle effects that
 * Update and OnDataChange use. Clicking asks the hero to activate its skill. Die plays a screen
 * burst that hides the bottom panel when it finishes, and ReLife shows the panel again.
 */
using UnityEngine;

public class BattleSkillUI : UITemplate
{
    /// <summary>
    /// Margin trimmed from each end of the ring: fill is mapped into 0.04..0.96, so an empty bar
    /// shows 0.04 and a full one 0.96, the same value used at max level.
    /// </summary>
    public const float PERCENT_SPACE = 0.04f;
    public UIEventListener btnListener;
    protected UISprite mProgressSprite;
    protected UITexture mGeometrySprite;
    protected UISprite mBtnBackground;
    protected UISprite mSkillIcon; //技能图标
    protected UISprite mSkillIconBkg;//技能图标
    protected UILabel mFindLabel;
    public UIZoomButton btn;
    protected Transform mBottom;//底板
    protected UILabel mLabelCountDown;
    public static Shader normalShader = Shader.Find("Unlit - Transparent Colored (RoundClip)");
    public static Shader grayShader = Shader.Find("Unlit - Transparent Colored (RoundClip)(Gray)");
    /// <summary>
    /// Indexed by the same clamped star index as circles and circleSlots; all three arrays hold
    /// five entries.
    /// </summary>
    public static Color32[] colors = new Color32[]{new Color32(0xff,0xff,0xff,0xff),new Color32(0x8f,0xe0,0x1d,0xff),
        new Color32(0x6e,0x94,0xee,0xff),new Color32(0xe2,0x6d,0xe9,0xff), new Color32(0xe2,0xe9,0x64,0xff)};
    public static string[] circles = new string[]{"GOD_jineng_cd1","GOD_jineng_cd2","GOD_jineng_cd3","GOD_jineng_cd4","GOD_jineng_cd"};
    public static string[] circleSlots = new string[]{"GOD_zd_jineng_yuansu_di_21","GOD_zd_jineng_yuansu_di_22","GOD_zd_jineng_yuansu_di_23","GOD_zd_jineng_yuansu_di_24","GOD_zd_jineng_yuansu_di_2"};
    private static readonly Vector3 STEPVEC3 = new Vector3(-9f,0,0);
    public float percent;
    protected ParticlesCtrl rotateEffect;
    protected ParticlesCtrl flashEffect;
    /// <summary>
    /// Level seen on the previous progress update; -1 means none yet, so the first frame never
    /// spawns a level-up flash.
    /// </summary>
    protected int oldCurLevel = -1;
    public FightHero profile
    {
        get
        {
            return data as FightHero;
        }
    }
    /// <summary>
    /// Uses the hero's active skill when bound to a FightHero, otherwise the data itself as
    /// FightSkillData, or null if it is neither.
    /// </summary>
    public FightSkillData skillData
    {
        get
        {
            if (profile!=null)
                return profile.data.activeSkill;
            return data as FightSkillData;
        }
    }
    protected override void Initialite()
    {
        base.Initialite();
        mBottom = ObjectUtil.Find("Bottom", transform);
        btn = gameObject.GetComponent<UIZoomButton>();
        if(btn!=null)
        {
            btnListener = UIEventListener.Get(btn.gameObject);
            btnListener.onClick += onBtnClick;
        }
        mBtnBackground = ObjectUtil.Find<UISprite>("Bottom/Background", transform);
        mProgressSprite = ObjectUtil.Find<UISprite>("Bottom/SpriteProgress",transform);
        mGeometrySprite = ObjectUtil.Find<UITexture>("Bottom/SpriteGeometry",transform);
        mSkillIcon = ObjectUtil.Find<UISprite>("Bottom/Lights/SpriteIcon",transform);
        mSkillIconBkg = ObjectUtil.Find<UISprite>("Bottom/Lights/SpriteBkg",transform);
        mFindLabel = ObjectUtil.Find<UILabel>("Bottom/FindLabel",transform);
        // Created playing but hidden; UpdateSkillProgressUI shows it only while the skill is below
        // max level.
        rotateEffect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_jineng",true);
        rotateEffect.AddToUI(mBottom);
        rotateEffect.Play();
        rotateEffect.gameObject.SetActive(false);
        // Shown only while the skill is usable; UpdateSkillProgressUI plays or clears it when that
        // state changes.
        flashEffect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_jinengxunhuan", true);
        flashEffect.AddToUI(mBottom);
        flashEffect.transform.localScale = Vector3.one * 320f;
        flashEffect.gameObject.SetActive(false);
        mLabelCountDown = ObjectUtil.Find<UILabel>("Bottom/Label",transform);
    }
    protected virtual void Update()
    {
        if (data == null)
            return;
        UpdateSkillProgressUI();

        UpdateSkillSelect();
    }
    /// <summary>
    /// Element sprite index is attack element minus one, clamped at zero, so elements 0 and 1 share
    /// the first sprite. skillData must be non-null here. Calling Update at the end makes the
    /// widget correct before the next frame.
    /// </summary>
    protected override void OnDataChange(object data)
    {
        mBottom.gameObject.SetActive(true);
        if (profile != null)
            mGeometrySprite.mainTexture = Util.GetIconTexture(profile.data.GetIcon());
        mSkillIcon.spriteName = Const.HERO_ELEMTNTS[Mathf.Max(0,skillData.info.GetAttackElement()-1)];
        Update();
    }

    /// <summary>
    /// Swaps the shader only when it differs by name, and does nothing if the texture has no shader
    /// yet. After the swap the widget is cycled through disable and enable.
    /// </summary>
    public void SetIconEnabled(bool v)
    {
        var shader = v ? normalShader : grayShader;
        if (mGeometrySprite.shader == null || mGeometrySprite.shader.name == shader.name)
            return;

        mGeometrySprite.shader = shader;
        mGeometrySprite.enabled = false;
        mGeometrySprite.enabled = true;      
    }
    protected virtual void UpdateSkillSelect()
    {
    }
    /// <summary>
    /// Skipped with no skill or a dead hero, which leaves the last drawn state on screen.
    /// </summary>
    protected virtual void UpdateSkillProgressUI()
    {
        if (skillData == null)
            return;
        if (profile != null && profile.isDie)
            return;
        // Star minus one, clamped to 0..4. For example, star 3 gives 2, star 7 gives 4 and star 0
        // gives 0.
        int index = Mathf.Min(circles.Length-1, Mathf.Max(0, (profile!=null?profile.data.star:skillData.GetCurInfo().GetStar()) - 1));
        mProgressSprite.spriteName = circles[index];
        FightSkillData sData = skillData;
        int curLevel = sData.GetCurrentLevel();
        float time = sData.GetTime(curLevel);
        float CDTime = sData.GetCDTime(curLevel);
        percent = Mathf.Clamp01(time/ CDTime);
        if (curLevel < sData.GetMaxLevel())
        {
            rotateEffect.gameObject.SetActive(true);
            // Worked values: percent 0.5 gives tmp 0.04+0.5*0.92=0.5, x=0 and the marker at the
            // top. Percent 0 gives tmp 0.04 and x=-165.6; percent 1 gives 0.96 and x=165.6.
            float tmp = PERCENT_SPACE + percent *(1- PERCENT_SPACE*2);
            float x = 360f * (tmp - 0.5f);
            Quaternion q = Quaternion.AngleAxis(x,Vector3.back);
            // Places the marker on a circle of radius 57 around the ring centre, matching its
            // rotation.
            Vector3 vec = q * Vector3.up * 57;

            rotateEffect.SetRotate(x);
            rotateEffect.SetColor(colors[index]);
            rotateEffect.transform.localPosition = vec;
            mProgressSprite.fillAmount = tmp;
        }
        else
        {
            rotateEffect.gameObject.SetActive(false);
            mProgressSprite.enabled = true;
            mProgressSprite.fillAmount = 0.96f;
        }
        float pTime = 0;
        float rTime = 0;
        if (profile != null)
        {
            pTime = profile.group.publicCoolTime;
            rTime = profile.group.GetRemindCoolTime();
        }
        // Whether the skill is usable; it drives the button animation and flashEffect below.
        bool v = true;
        if (curLevel == 0)
        {
            mSkillIconBkg.spriteName = "GOD_zd_jineng_yuansu_di_1";
            SetIconEnabled(false);
            v = false;
            if (mLabelCountDown != null)
            {
                mLabelCountDown.enabled = true;
                // Whole seconds left, rounded up. For example, CDTime 10 and time 3.2 show "7".
                mLabelCountDown.text = Mathf.CeilToInt(CDTime - time).ToString();
            }
        }
        else
        {
            // Spawns a new one-shot flash only when the level rose since the last frame, not on
            // the first frame and not while the fight is stopped.
            if (oldCurLevel < curLevel && oldCurLevel!=-1 && !FightMain.Instance.isStop)
            {
                ParticlesCtrl flashEffect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_jinengqiu", true);
                flashEffect.AddToUI(mSkillIconBkg.transform);
                flashEffect.SetColor(colors[index]);
                flashEffect.Play(0f);
            }
            mSkillIconBkg.spriteName = circleSlots[index];
            // Remaining shared cooldown of the hero's group, shown with one decimal, so 2.46 shows
            // "2.5".
            if (rTime > 0)
            {
                SetIconEnabled(false);
                v = false;
                if (mLabelCountDown != null)
                {
                    mLabelCountDown.enabled = true;
                    mLabelCountDown.text = string.Format("{0:f1}", rTime);
                }
            }
            else
            {
                SetIconEnabled(true);
                if (mLabelCountDown != null)
                {
                    mLabelCountDown.enabled = false;
                }
            }
        }
        if (btn != null)
        {
            btn.enabledAnim = v;
        }
        // Acts only on a change of v, so the looping effect is not restarted every frame.
        if (flashEffect.gameObject.activeSelf != v)
        {
            flashEffect.gameObject.SetActive(v);
            if (flashEffect.gameObject.activeSelf)
            {
                flashEffect.SetColor(colors[index]);
                flashEffect.Play();
            }
            else
            {
                flashEffect.Clear();
            }            
        }
        oldCurLevel = curLevel;

        if (mFindLabel != null)
        {
            // Shown when the hero has a queued next skill set more than 0.1 s ago and no countdown
            // is visible. A queued skill also turns the button animation off, overriding v.
            mFindLabel.enabled = profile!=null && profile.nextSkill!=null && FightMain.Instance.time - profile.nextSkillSetTime >0.1f && (mLabelCountDown==null || !mLabelCountDown.enabled);
            if (btn != null && profile != null && profile.nextSkill != null)
            {
                btn.enabledAnim = false;
            }
        }

        // Scales toward 0.75 at level zero and 1 otherwise, at 5 units per second; going from 0.75
        // to 1 on all axes covers about 0.433 and takes about 0.087 s.
        mBottom.localScale = Vector3.MoveTowards(mBottom.localScale, Vector3.one*(curLevel==0?0.75f:1f), Time.deltaTime*5);
    }
    public virtual void UseSkill()
    {
        transform.localScale = Vector3.one;
    }
    public virtual void Die()
    {
        // Corners 0 and 2 of the background give the screen rectangle the burst is built from;
        // DieHandler hides the bottom panel when it ends.
        Vector3[] vs =mBtnBackground.worldCorners;
        AudioManager.instance.PlayClip("ui/strFail");
        BombScreen.Create(DieHandler, 45, UIManager.RootCamera.camera, new Rect(vs[0].x, vs[0].y, vs[2].x - vs[0].x, vs[2].y - vs[0].y), 4, 300,true);
    }
    void DieHandler()
    {
        mBottom.gameObject.SetActive(false);
    }
    public void ReLife()
    {
        mBottom.gameObject.SetActive(true);
    }
    protected virtual void onDestory()
    {
        if (rotateEffect != null)
        {
            rotateEffect.Destory(0);
        }
    }
    /// <summary>
    /// Ignored while the fight is stopped, and does nothing for widgets bound to skill data instead
    /// of a hero.
    /// </summary>
    protected virtual void onBtnClick(GameObject go)
    {
        if (!FightMain.Instance.isStop)
        {
            if (profile!=null)
                profile.SetActiveSkill();
        }
    }
}
