/*
 * Tracks one skill's sections and charge timers during a fight. InitData walks the section chain,
 * storing each SkillInfoData in infos and the running cooldown totals in coolTimes. The time since
 * lastUseTime, scaled by attackSpeed, is compared against those thresholds to give the current
 * level, which picks the section GetCurInfo returns; ANGRY skills use the group's angry value
 * instead of time. Use, Reset and SetLeftTime move lastUseTime. When linkSkill is set, these calls
 * plus IsUseAble and GetLeftTime forward to the linked skill, so its timer governs this one.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FightSkillData
{
    public string name;
    public SkillType type;
    public List<SkillInfoData> infos;
    public float lastUseTime;
    public int useTimes;
    public float lastBuffUseTime;

    /// <summary>
    /// coolTimes[i] is the total charge needed to reach level i + 1, parallel to infos after
    /// InitData; SetNormalCoolTime collapses it to a single entry.
    /// </summary>
    public List<float> coolTimes;
    public float[] randomPools;

    public float attackSpeed = 1;
    public FightSkillData linkSkill;

    public FightGroup group;
    /// <summary>
    /// The first section; throws until InitData has filled infos.
    /// </summary>
    public SkillInfoData info
    {
        get
        {
            return infos[0];
        }
    }

    /// <summary>
    /// Builds two values per effect, each taken from its own 1/len slice with jitter and clamped to
    /// 0..1, then interleaves the two lists. For len 2, entry 0 falls in 0..0.25 and entry 1 in
    /// 0.25..0.75 before the lists are reordered.
    /// </summary>
    public void RefreshRandomPools()
    {
        int len = GetCurInfo().effects.Count;
        randomPools = new float[len * 2];
        List<float> sort1 = new List<float>();
        List<float> sort2 = new List<float>();
        for (int i = 0; i < len; i++)
        {
            sort1.Add(Mathf.Min(Mathf.Max((i + UnityEngine.Random.value - 0.5f) / len, 0), 1f));
            sort2.Add(Mathf.Min(Mathf.Max((i + UnityEngine.Random.value - 0.5f) / len, 0), 1f));
        }
        sort1.Sort(RandomSort);
        sort2.Sort(RandomSort);
        for (int i = 0; i < len; i++)
        {
            randomPools[i * 2] = sort1[i];
            randomPools[i * 2 + 1] = sort2[i];
        }
    }
    /// <summary>
    /// Returns a random sign instead of comparing, so Sort leaves the lists in a random order.
    /// </summary>
    int RandomSort(float v1, float v2)
    {
        return UnityEngine.Random.value < 0.5f ? 1 : -1;
    }

    //获得当前段信息
    public SkillInfoData GetCurInfo()
    {
        if (type == SkillType.PASSIVE)
        {
            return infos[0];
        }
        else
        {
            int level = GetCurrentLevel();
            if (level >= infos.Count)
            {
                level = infos.Count - 1;
            }
            return infos[level];
        }
    }
    public FightSkillEffectData GetFirstEffect()
    {
        SkillInfoData info = GetCurInfo();
        if (info == null)
        {
            return null;
        }
        return info.effect;
    }

    public string GetIcon()
    {
        return GetCurInfo().icon;
    }
    /// <summary>
    /// ANGRY skills compare the group's angry value against the thresholds; all other types use
    /// elapsed battle time multiplied by attackSpeed.
    /// </summary>
    public float GetTotalTime()
    {
        if (type == SkillType.ANGRY)
        {
            return this.group.angry;
        }
        return (FightMain.Instance.time - lastUseTime) * this.attackSpeed;
    }
    /// <summary>
    /// Finds the highest threshold strictly exceeded: with [2, 5, 10], a total of 6 gives 2 and a
    /// total of exactly 2 gives 0.
    /// </summary>
    public int GetCurrentLevel()
    {
        float totalTime = GetTotalTime();
        for (int i = coolTimes.Count - 1; i >= 0; i--)
        {
            if (totalTime > coolTimes[i])
            {
                return i + 1;
            }
        }
        return 0;
    }
    /// <summary>
    /// Progress into the given stage: with [2, 5, 10] and a total of 6, GetTime(1) = 6 - 2 = 4. At
    /// or beyond the maximum level it returns 0.
    /// </summary>
    public float GetTime(int level)
    {
        if (level >= GetMaxLevel())
        {
            return 0;
        }
        float totalTime = GetTotalTime();
        return level > 0 ? totalTime - coolTimes[level - 1] : totalTime;
    }
    /// <summary>
    /// Length of one stage: with [2, 5, 10], GetCDTime(0) = 2, GetCDTime(1) = 3 and GetCDTime(3) =
    /// 0.
    /// </summary>
    public float GetCDTime(int level)
    {
        if (level >= GetMaxLevel())
        {
            return 0;
        }
        if (level > 0)
        {
            return coolTimes[level] - coolTimes[level - 1];
        }
        else
        {
            return coolTimes[level];
        }
    }

    public int GetMaxLevel()
    {
        return coolTimes.Count;
    }


    public void PreLoadAsset(int resFlag)
    {
        if (!FightMain.preLoadEffect)
        {
            return;
        }
        foreach (string k in GetAssets())
        {
            if (!string.IsNullOrEmpty(k))
            {
                ResMgr.Instance.LoadRes(k, true, resFlag);
            }
        }
    }

    public List<string> GetAssets()
    {
        List<string> assetIds = new List<string>();
        foreach (SkillInfoData info in infos)
        {
            assetIds.AddRange(info.GetAssets());
        }
        return assetIds;
    }

    /// <summary>
    /// Follows nextSectionId until it is 0, summing cooldowns: sections of 2, 3 and 5 give
    /// coolTimes [2, 5, 10]. Reset then makes the skill start fully charged.
    /// </summary>
    public void InitData(FightHeroData hero, SkillInfoData v)
    {
        name = v.name;
        type = v.GetSkillType();
        infos = new List<SkillInfoData>();
        coolTimes = new List<float>();
        SkillInfoData item = v;
        float totalCoolTime = 0;
        do
        {
            infos.Add(item);
            totalCoolTime += item.coolTime;
            coolTimes.Add(totalCoolTime);
            item = item.nextSectionId == 0 ? null : StaticData.Instance.Get<SkillInfoData>(StaticData.Instance.SkillInfoDataDictionary, item.nextSectionId);
        } while (item != null);
        Reset();

    }
    /// <summary>
    /// Leaves lastUseTime alone, so the Reset done in InitData still reflects the old chain total.
    /// </summary>
    public void SetNormalCoolTime(float v)
    {
        info.coolTime = v;
        coolTimes = new List<float>();
        coolTimes.Add(v);
    }
    public float GetPublicCoolDown()
    {
        return 1.5f;
    }
    /// <summary>
    /// A limit of 0 means unlimited uses.
    /// </summary>
    public bool CheckUseCount(int limit)
    {
        return useTimes < limit || limit == 0;
    }
    /// <summary>
    /// Level 0 means the first threshold has not yet been passed since the last use.
    /// </summary>
    public bool IsUseAble()
    {
        if (linkSkill != null)
        {
            return linkSkill.IsUseAble();
        }
        else
        {
            return GetCurrentLevel() > 0;
        }
    }
    public void UseBuff()
    {
        lastBuffUseTime = FightMain.Instance.time;
    }
    /// <summary>
    /// lastBuffUseTime starts at 0, so the first check passes once battle time reaches coolTime.
    /// </summary>
    public bool IsBuffUseAble(float coolTime)
    {
        return FightMain.Instance.time - lastBuffUseTime >= coolTime;
    }
    /// <summary>
    /// Restarting the timer at the current time drops the level back to 0 until the first threshold
    /// is passed again.
    /// </summary>
    public void Use()
    {
        if (linkSkill != null)
        {
            linkSkill.Use();
        }
        else
        {
            lastUseTime = FightMain.Instance.time;
            useTimes++;
        }
    }
    public void Reset()
    {
        if (linkSkill != null)
        {
            linkSkill.Reset();
            return;
        }
        // Moves the last use back by the full chain total: with coolTimes [2, 5, 10], lastUseTime
        // becomes -10, so at any positive time with attackSpeed 1 every threshold is exceeded.
        lastUseTime = -coolTimes[coolTimes.Count - 1];
    }
    public void SetLeftTime(float t)
    {
        if (linkSkill != null)
        {
            linkSkill.SetLeftTime(t);
        }
        else
        {
            // Makes GetLeftTime return exactly t: (now - coolTime + t) + coolTime - now = t. Both
            // methods use only the first section's cooldown and unscaled time.
            lastUseTime = FightMain.Instance.time - info.coolTime + t;
        }
    }
    public float GetLeftTime()
    {
        return linkSkill != null ? linkSkill.GetLeftTime() : (lastUseTime + info.coolTime - FightMain.Instance.time);
    }

    /// <summary>
    /// A negative needDistance on this skill defers to the linked skill. DIRECT and RANDOM fire
    /// types always count as in range.
    /// </summary>
    public bool CheckSkillFirstRange(FightHero self, FightHero target, float offest = 0)
    {
        FightSkillData skill = this;
        if (skill.GetCurInfo().needDistance < 0 && linkSkill != null)
        {
            skill = linkSkill;
        }
        FireType fireType = skill.GetCurInfo().effect.GetFireType();
        if (fireType == FireType.DIRECT || fireType == FireType.RANDOM)
        {
            return true;
        }
        return skill.GetCurInfo().CheckSkillFirstRange(self, target, offest);
    }

    public float GetNeedDistance()
    {
        return GetCurInfo().needDistance;
    }

    public FightSkillEffectData GetLinkEffect()
    {
        return linkSkill != null ? linkSkill.GetCurInfo().effect : null;
    }

    /// <summary>
    /// Uses the effect's own attack range first and falls back to the linked skill's current
    /// effect.
    /// </summary>
    public SkillRangeInfoData GetAttackRange(FightSkillEffectData effect)
    {
        SkillRangeInfoData range = effect.GetAttackRange();
        if (range == null && linkSkill != null)
        {
            range = GetLinkEffect().GetAttackRange();
        }
        return range;
    }
}
