/*
 * Specialises the battle skill button for the anger skill. Initialisation creates an AngryBall
 * effect under the bottom widget and hides the rotate effect. Each progress update works out the
 * cooldown fraction and picks a colour tier from the hero's star, or from the skill's star when no
 * hero is bound. That fraction and tier drive the ball fill, the ring sprite, the icon background,
 * the flash effect and the bottom scale. Level 0 counts as not yet usable, and OnDataChange shows
 * or hides the whole object depending on whether skill info is bound.
 */
using UnityEngine;

public class BattleAngerUI : BattleSkillUI
{
    AngryBall mEffect;

    float oldPercent = 0;

    protected override void Initialite()
    {
        base.Initialite();
        mEffect = Util.CreateInstance<AngryBall>("Prefabs/Other/AngryBall");
        mEffect.gameObject.SetActive(true);
        mEffect.gameObject.layer = LayerMask.NameToLayer("UIForward");
        mEffect.transform.parent = mBottom.transform;
        mEffect.transform.localPosition = Vector3.zero;
        mEffect.transform.localScale = Vector3.one * 440f;
        // The fill starts empty and is then eased toward percent on each progress update.
        mEffect.amount = 0f;
        rotateEffect.gameObject.SetActive(false);
    }

    protected override void UpdateSkillProgressUI()
    {
        if (skillData == null)
        {
            return;
        }

        FightSkillData data = skillData;
        int level = data.GetCurrentLevel();
        float cur = data.GetTime(level);
        float max = data.GetCDTime(level);
        // With five circles, star 3 gives tier 2, while star 0 clamps to 0 and star 9 clamps to 4.
        // circleSlots and colors are indexed with the same tier, so each needs at least as many
        // entries as circles.
        int tierIndex = Mathf.Min(circles.Length - 1, Mathf.Max(0, (profile != null ? profile.data.star : skillData.GetCurInfo().GetStar()) - 1));

        percent = Mathf.Clamp01(cur / max);
        // At or above max level the ball shows full, whatever the timer says.
        if (level >= data.GetMaxLevel())
        {
            percent = 1f;
        }
        // ChangeValue runs only when the fraction actually changes, not on every frame.
        if (oldPercent != percent)
        {
            // 仅在 AngryBall 特效存在时才调 ChangeValue，避免销毁后访问
            if (mEffect != null)
            {
                mEffect.ChangeValue();
            }
            oldPercent = percent;
        }

        mEffect.colorIndex = tierIndex;
        mProgressSprite.spriteName = circles[tierIndex];
        bool enabled = true;
        // Level 0 shows the base background, hides the ring and marks the button as disabled for
        // the steps below.
        if (level == 0)
        {
            mSkillIconBkg.spriteName = "GOD_zd_jineng_yuansu_di_1";
            SetIconEnabled(true);
            mProgressSprite.enabled = false;
            enabled = false;
        }
        else
        {
            // Plays the level-up particle once, when the level has risen since the previous
            // update.
            if (oldCurLevel < level)
            {
                var effect = ParticleObjMgr.Instance.CreateParticleCtrl("Prefabs/Effect/UIEffects/UI_jinengqiu", true);
                effect.AddToUI(mSkillIconBkg.transform);
                effect.Play(0f);
            }

            mSkillIconBkg.spriteName = circleSlots[tierIndex];
            SetIconEnabled(true);
            mProgressSprite.enabled = true;
            mProgressSprite.fillAmount = 1f;
        }

        if (btn != null)
        {
            btn.enabledAnim = enabled;
        }

        // The skill texture turns grey when disabled (level 0) and white otherwise.
        mGeometrySprite.color = enabled ? Color.white : Color.grey;
        oldCurLevel = level;
        // The flash is switched only when the enabled state changes, so Play and Clear are not
        // restarted every frame.
        if (flashEffect.gameObject.activeSelf != enabled)
        {
            flashEffect.gameObject.SetActive(enabled);
            if (flashEffect.gameObject.activeSelf)
            {
                flashEffect.SetColor((Color)(colors[tierIndex]));
                flashEffect.Play(-1f);
            }
            else
            {
                flashEffect.Clear();
            }
        }

        // The step is 4 × deltaTime × the remaining gap, so the fill slows as it nears percent; a
        // gap of 0.5 at 60 fps moves about 0.033 this frame.
        mEffect.amount = Mathf.MoveTowards(mEffect.amount, percent, Time.deltaTime * 4 * Mathf.Abs(percent - mEffect.amount));
        oldCurLevel = level;

        if (mFindLabel != null)
        {
            mFindLabel.enabled = skillData.group != null && skillData.group.needUseAngrySkill;
            // When the group needs the anger skill used, the label shows and the button animation
            // is forced off, overriding the value set above.
            if (mFindLabel.enabled && btn != null)
            {
                btn.enabledAnim = false;
            }
        }
        // The bottom scale moves toward 0.75 at level 0 and toward 1 otherwise, at up to 5 units
        // per second.
        mBottom.transform.localScale = Vector3.MoveTowards(mBottom.transform.localScale, Vector3.one * (level == 0 ? 0.75f : 1f), Time.deltaTime * 5);

        if (BattleUI.Instance != null)
        {
            mEffect.SetAlpha(BattleUI.Instance.panel.alpha);
        }
    }

    protected override void OnDataChange(object data)
    {
        if (skillData != null && skillData.info != null)
        {
            gameObject.SetActive(true);
            mGeometrySprite.mainTexture = Util.GetIconTexture(skillData.GetIcon(), false);
            // The attack element is 1-based: element 1 maps to index 0, and anything lower clamps
            // to 0.
            mSkillIcon.spriteName = Const.HERO_ELEMTNTS[Mathf.Max(skillData.info.GetAttackElement() - 1, 0)];
            // Calling Update directly makes the new skill show at once instead of waiting for the
            // next frame.
            Update();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
