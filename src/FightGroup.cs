using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One team on the field: the player's formation, a PVP enemy's formation, a wave of monsters or
/// the helper friend. It shares a battle target, the rage (angry) that charges its musou skill and
/// the public cooldown of its active skills.
/// </summary>
public class FightGroup
{
    public List<FightHero> children = new List<FightHero>();
    public FightHero targetHero;
    /// <summary>
    /// Rage: every hit a member lands adds the member's angryAdd; the musou skill's stages are
    /// charged against it.
    /// </summary>
    public float angry;
    public FightSkillData angrySkill;
    /// <summary>
    /// Set by a tap on the rage orb: the musou skill fires as soon as the group has a target.
    /// </summary>
    public bool needUseAngrySkill;
    /// <summary>
    /// Fight time at which the last active skill of a member started the shared cooldown.
    /// </summary>
    public float publicCoolTime = float.NegativeInfinity;
    public float publicCoolDown;
    /// <summary>
    /// For the helper friend: fight time at which it was called in, or NaN while it waits.
    /// </summary>
    public float summonTime = float.NaN;

    public FightHero lead
    {
        get
        {
            foreach (FightHero hero in children)
            {
                if (!hero.isDie)
                    return hero;
            }
            return null;
        }
    }

    public void Add(FightHero hero)
    {
        hero.group = this;
        children.Add(hero);
    }

    public bool IsAllDie()
    {
        return lead == null;
    }

    public Vector3 GetCenterPosition()
    {
        Vector3 sum = Vector3.zero;
        int n = 0;
        foreach (FightHero hero in children)
        {
            if (hero.isActive)
            {
                sum += hero.position;
                n++;
            }
        }
        return n == 0 ? Vector3.zero : sum / n;
    }

    /// <summary>
    /// Distance from the nearest living member to target, edge to edge.
    /// </summary>
    public float GetMinDistance(FightHero target)
    {
        float min = float.MaxValue;
        foreach (FightHero hero in children)
        {
            if (hero.isActive)
                min = Mathf.Min(min, hero.GetDistance(target, true, true));
        }
        return min;
    }

    public FightHero GetRandomLifeHero()
    {
        List<FightHero> lives = children.FindAll(h => h.isActive);
        return lives.Count == 0 ? null : lives[Random.Range(0, lives.Count)];
    }

    /// <summary>
    /// Makes target the group's target. toChildren hands it to every living member at once (a
    /// player's order); haltSkills also breaks off their normal attacks so they turn at once.
    /// </summary>
    public void SetBattleTarget(FightHero target, bool toChildren, bool haltSkills)
    {
        targetHero = target;
        if (!toChildren)
            return;
        foreach (FightHero hero in children)
        {
            if (hero.isDie)
                continue;
            hero.targetHero = target;
            hero.moveTarget = null;
            if (haltSkills && hero.curSkill != null && hero.curSkill.data.type == SkillType.NORMAL)
                hero.curSkill.Halt();
        }
    }

    public void StartPublicCoolDown(FightSkillData skill)
    {
        publicCoolTime = FightMain.Instance.time;
        publicCoolDown = skill.GetPublicCoolDown();
    }

    /// <summary>
    /// Seconds left of the shared cooldown, 0 when none runs.
    /// </summary>
    public float GetRemindCoolTime()
    {
        return Mathf.Max(0f, publicCoolTime + publicCoolDown - FightMain.Instance.time);
    }

    public bool IsSummon()
    {
        return !float.IsNaN(summonTime);
    }

    /// <summary>
    /// Seconds the called-in helper has left; its data's lifeTime, 0 when it has none.
    /// </summary>
    public float GetSummonLifeTime()
    {
        FightHero hero = children.Count > 0 ? children[0] : null;
        if (!IsSummon() || hero == null || hero.data.lifeTime <= 0)
            return 0f;
        return Mathf.Max(0f, summonTime + hero.data.lifeTime - FightMain.Instance.time);
    }
}
