using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One unit on the battle field: a player hero, a monster, a chest, a summon or the helper friend.
/// It wraps a FightHeroData, stands as an ActorE in the world, picks a target, walks to it at
/// data.runSpeed (world units per second), casts FightSkills, takes hits and buffs and dies.
/// </summary>
public class FightHero
{
    public FightHeroData data;
    public ActorE actor;
    public FightGroup group;
    /// <summary>
    /// Side: 0 is the player's, 1 the other one (monsters or the PVP enemy).
    /// </summary>
    public int camp;
    public List<FightBuff> buffs = new List<FightBuff>();
    public UIActorHeaderMgr.Header header;

    public float health;
    /// <summary>
    /// Shield from ADD_HP buffs; hits use it up before health.
    /// </summary>
    public float tempHealth;
    public bool isDie;
    public float dieTime;

    public FightHeroState state = FightHeroState.IDLE;
    public FightSkill curSkill;
    public FightHero targetHero;
    /// <summary>
    /// Ground point the player sent the hero to; it walks there before seeking again.
    /// </summary>
    public Vector3? moveTarget;
    /// <summary>
    /// Active skill the player tapped; it is cast once the hero has a target in reach.
    /// </summary>
    public FightSkillData nextSkill;
    public float nextSkillSetTime;
    /// <summary>
    /// Skills cast so far (world boss damage grows with it).
    /// </summary>
    public int skillCount;
    public float bornTime;
    public Quaternion startRotate = Quaternion.identity;
    public bool vipLighting;
    public bool isGray;

    public Vector3 repelStartPoint = Vector3.zero;
    public Vector3 repelDeltaPoint = Vector3.zero;
    public float repelDur;
    private float mRepelStartTime;

    public Color linkColor = Color.clear;
    public FightHero linkTarget;

    private Vector3 mPosition;
    private Color mSprintColor = Color.clear;

    public FightHero()
    {
    }

    public FightHero(FightHeroData data, int camp)
    {
        this.data = data;
        this.camp = camp;
        health = data.maxHealth;
    }

    public HeroType type
    {
        get { return data.type; }
    }

    public bool isActive
    {
        get { return !isDie && actor != null; }
    }

    public Vector3 position
    {
        get { return actor != null ? actor.position : mPosition; }
    }

    public Quaternion rotation
    {
        get { return actor != null ? actor.rotation : startRotate; }
    }

    public float navRadius
    {
        get { return actor != null ? actor.navRadius : 0f; }
    }

    public Color sprintColor
    {
        get { return mSprintColor; }
        set
        {
            mSprintColor = value;
            if (actor != null)
                actor.SetAfterImageColor(value);
        }
    }

    #region 创建
    /// <summary>
    /// Builds the actor at pos: the unit's model (a placeholder where the art is missing) with an
    /// ActorE that walks by a NavMeshAgent at the unit's run speed.
    /// </summary>
    public void CreateActor(Vector3 pos, Quaternion rotate)
    {
        mPosition = pos;
        startRotate = rotate;
        string assetId = data.GetAssetId();
        if (assetId == null && data.monsterInfo != null)
            assetId = HeroInfoData.GetModelFullNameByImage(data.monsterInfo.image);
        GameObject prefab = assetId == null ? null : Assets.Load(assetId) as GameObject;
        GameObject model = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject(data.name ?? "hero");
        model.transform.position = pos;
        // ActorE takes the model's box as its body (radius, height, taps); a model without one
        // gets Unity's default box.
        if (model.GetComponent<BoxCollider>() == null)
            model.AddComponent<BoxCollider>();
        actor = model.AddComponent<ActorE>();
        actor.userData = this;
        actor.CreateAgent();
        actor.navMeshAgent.speed = data.runSpeed;
        actor.position = pos;
        actor.rotation = rotate;
        bornTime = FightMain.Instance.time;
        if (data.type != HeroType.SUMMON)
            actor.CreateShadow(0);
        UIActorHeaderMgr.Instance.Add(this);
        actor.PlayAnim("stand", 0f);
    }

    /// <summary>
    /// Started by a MODEL step: the summon appears at position HERO_DELAY_TIME later, on the side of
    /// the hero whose skill is running, with the stats SummonInfoData gives, for data.lifeTime
    /// seconds.
    /// </summary>
    public IEnumerator CreateSummon(Vector3 position, int summonId, string effectName)
    {
        FightSkill caster = FightMain.Instance.tickSkill;
        FightHero owner = caster != null ? caster.hero : null;
        camp = owner != null ? owner.camp : 0;
        data = new FightHeroData();
        data.CopyFrom(StaticData.Instance.SummonInfoDataDictionary[summonId]);
        data.summonAsset = effectName;
        health = data.maxHealth;
        mPosition = position;
        yield return new WaitForSeconds(FightHeroData.HERO_DELAY_TIME);
        if (FightMain.Instance == null || FightMain.Instance.isStop)
            yield break;
        CreateActor(position, owner != null ? owner.rotation : Quaternion.identity);
    }
    #endregion

    #region 状态
    public bool IsMonster()
    {
        return data.monsterInfo != null;
    }

    public bool IsRepel()
    {
        return repelStartPoint != Vector3.zero;
    }

    /// <summary>
    /// FEAR and FREEZE buffs hold the hero still.
    /// </summary>
    public bool IsControlled()
    {
        foreach (FightBuff buff in buffs)
        {
            if (buff.isDestory)
                continue;
            foreach (BuffEffectInfoData effect in buff.data.GetEffects())
            {
                BuffEffectType t = effect.GetEffectType();
                if (t == BuffEffectType.FEAR || t == BuffEffectType.FREEZE)
                    return true;
            }
        }
        return false;
    }

    public void changeState(FightHeroState v)
    {
        state = v;
        if (v == FightHeroState.IDLE && actor != null && !isDie)
        {
            actor.StopMove();
            actor.PlayAnim("stand", 0.2f);
        }
    }

    public float GetScale()
    {
        return actor != null ? actor.GetScale() : 1f;
    }

    public float GetEffectScale()
    {
        return GetScale();
    }

    /// <summary>
    /// Offset from the actor's root to the top of its model.
    /// </summary>
    public Vector3 GetModelTop()
    {
        return new Vector3(0f, actor != null ? actor.height : 0f, 0f);
    }

    /// <summary>
    /// Ground distance to other; each flag takes off that side's body radius.
    /// </summary>
    public float GetDistance(FightHero other, bool minusSelf = false, bool minusOther = false)
    {
        float d = GetDistance(other.position, minusSelf);
        if (minusOther)
            d -= other.navRadius;
        return Mathf.Max(0f, d);
    }

    public float GetDistance(Vector3 pos, bool minusSelf)
    {
        Vector3 v = pos - position;
        float d = new Vector2(v.x, v.z).magnitude;
        if (minusSelf)
            d -= navRadius;
        return Mathf.Max(0f, d);
    }

    /// <summary>
    /// Whether this hero belongs to hurtCamp as seen from other: ENEMY means the other side, any
    /// other camp value means other's own side.
    /// </summary>
    public bool TestCamp(FightHero other, HurtCamp hurtCamp)
    {
        return hurtCamp == HurtCamp.ENEMY ? camp != other.camp : camp == other.camp;
    }

    public void SetGray(bool v)
    {
        isGray = v;
    }

    public void CalAllProperty()
    {
        data.CalAllProperty(this);
        health = Mathf.Min(health, data.maxHealth);
    }
    #endregion

    #region 行为
    /// <summary>
    /// Ticked by FightMain every frame of the fight.
    /// </summary>
    public void Update()
    {
        if (isDie || actor == null)
            return;
        UpdateRepel();
        foreach (FightBuff buff in buffs.ToArray())
        {
            if (!buff.isDestory)
                buff.Update();
        }
        buffs.RemoveAll(b => b.isDestory);
        if (isDie)
            return;
        if (data.lifeTime > 0 && FightMain.Instance.time - bornTime >= data.lifeTime)
        {
            health = 0;
            CheckDie(null);
            return;
        }
        if (curSkill != null || IsRepel() || IsControlled() || FightMain.Instance.isStop)
            return;
        Think();
    }

    /// <summary>
    /// Picks a target and then either casts a skill that reaches it or walks toward it. Heroes look
    /// for enemies within their vision (a monster's guard range); the player's side in auto battle
    /// and a PVP enemy look over the whole field. While the guide leads the fight (isGuiding) the
    /// player's heroes seek no enemy on their own: they take the tapped one, and a tapped skill
    /// takes the nearest on the field.
    /// </summary>
    void Think()
    {
        FightMain main = FightMain.Instance;
        if (targetHero != null && !targetHero.isActive)
            targetHero = null;
        if (moveTarget.HasValue)
        {
            if (GetDistance(moveTarget.Value, false) > 0.1f)
            {
                MoveTo(moveTarget.Value);
                return;
            }
            moveTarget = null;
        }
        if (targetHero == null && group != null && group.targetHero != null && group.targetHero.isActive)
            targetHero = group.targetHero;
        bool player = camp == FightMain.PLAYER_CAMP;
        bool guided = player && main.isGuiding;
        if (targetHero == null && (!guided || nextSkill != null))
            targetHero = main.FindNearestEnemy(this, camp, data.visionDistance, true, guided || (player ? main.IsAuto() : main.IsPVP()));
        FightSkillData skill = ChooseSkill(player);
        FightSkillData reachSkill = skill != null ? skill : data.normalSkill;
        if (targetHero == null || reachSkill == null)
        {
            if (state != FightHeroState.IDLE)
                changeState(FightHeroState.IDLE);
            return;
        }
        if (!reachSkill.CheckSkillFirstRange(this, targetHero))
        {
            MoveTo(targetHero.position);
            return;
        }
        if (state != FightHeroState.IDLE)
            changeState(FightHeroState.IDLE);
        if (skill != null)
            Cast(skill, targetHero);
    }

    void MoveTo(Vector3 pos)
    {
        state = FightHeroState.MOVE_TO_TARGET;
        actor.navMeshAgent.speed = data.runSpeed;
        actor.MoveToDestination(pos);
    }

    /// <summary>
    /// The tapped skill first, then (auto) the active skill, a world boss's boss skills, and the
    /// normal attack; the active ones wait for the group's public cooldown.
    /// </summary>
    FightSkillData ChooseSkill(bool player)
    {
        bool publicReady = group == null || group.GetRemindCoolTime() <= 0;
        if (nextSkill != null && nextSkill.IsUseAble() && publicReady)
            return nextSkill;
        bool autoSkill = !player || FightMain.Instance.IsAutoSkill();
        if (autoSkill && data.activeSkill != null && data.activeSkill.IsUseAble() && publicReady)
            return data.activeSkill;
        if (data.bossSkills != null)
        {
            foreach (FightSkillData boss in data.bossSkills)
            {
                if (boss.IsUseAble())
                    return boss;
            }
        }
        if (data.normalSkill != null && data.normalSkill.IsUseAble())
            return data.normalSkill;
        return null;
    }

    public void Cast(FightSkillData skill, FightHero target)
    {
        actor.StopMove();
        FightSkill fightSkill = new FightSkill(this, skill);
        fightSkill.targetHero = target;
        skill.Use();
        if (skill.type == SkillType.ACTIVE && group != null)
            group.StartPublicCoolDown(skill);
        if (skill == nextSkill)
            nextSkill = null;
        skillCount++;
        curSkill = fightSkill;
        fightSkill.Start();
        // A skill whose movie is missing never starts.
        if (!fightSkill.isStart && curSkill == fightSkill)
            curSkill = null;
    }

    /// <summary>
    /// Tap on the hero's skill button: queues the active skill when it is charged.
    /// </summary>
    public void SetActiveSkill()
    {
        if (isDie || data.activeSkill == null || !data.activeSkill.IsUseAble())
            return;
        nextSkill = data.activeSkill;
        nextSkillSetTime = FightMain.Instance.time;
    }

    /// <summary>
    /// Breaks off what the hero does: haltSkill stops its skill (resetTime refunds the cooldown),
    /// and it stops walking.
    /// </summary>
    public void StopAll(bool haltSkill, bool resetTime)
    {
        if (haltSkill && curSkill != null)
            curSkill.Halt(resetTime);
        if (actor != null)
            actor.StopMove();
        state = FightHeroState.IDLE;
    }
    #endregion

    #region 击退
    /// <summary>
    /// A dash toward target (SPRINT step): a chain hop ends on the target, any other dash runs the
    /// effect's distance; bulletSpeed is the dash speed.
    /// </summary>
    public void Repel(FightSkillEffectData effect, FightHero target)
    {
        SkillAttackEffectInfoData attack = effect.GetAttack();
        Vector3 dir = target != null ? target.position - position : rotation * Vector3.forward;
        dir.y = 0;
        float distance = attack.GetBulletHitType() == BulletHitType.LINK && target != null
            ? dir.magnitude : effect.distance * GetScale();
        float speed = attack.bulletSpeed * GetScale();
        Repel(dir.normalized * distance, Vector3.zero, speed > 0 ? distance / speed : 0f, 0, true);
    }

    /// <summary>
    /// Knock-back by caster: repelLength away from it over repelDur.
    /// </summary>
    public void Repel(FightHero caster, SkillRepelInfoData repel, Vector3 offset)
    {
        if (repel == null || caster == null)
            return;
        Vector3 dir = position - caster.position;
        dir.y = 0;
        if (dir == Vector3.zero)
            dir = caster.rotation * Vector3.forward;
        Repel(dir.normalized * repel.repelLength, offset, repel.repelDur, repel.repelType, false);
    }

    /// <summary>
    /// Moves the hero by delta over dur seconds; IsRepel holds until it lands.
    /// </summary>
    public void Repel(Vector3 delta, Vector3 offset, float dur, int repelType, bool force)
    {
        if (isDie || actor == null || delta == Vector3.zero)
            return;
        if (!force && (data.isWorldBoss || type == HeroType.TREA))
            return;
        actor.StopMove();
        repelStartPoint = position;
        repelDeltaPoint = delta;
        repelDur = dur;
        mRepelStartTime = FightMain.Instance.time;
        UpdateRepel();
    }

    void UpdateRepel()
    {
        if (!IsRepel())
            return;
        float t = repelDur > 0 ? (FightMain.Instance.time - mRepelStartTime) / repelDur : 1f;
        actor.position = repelStartPoint + repelDeltaPoint * Mathf.Clamp01(t);
        if (t >= 1f)
        {
            repelStartPoint = Vector3.zero;
            repelDeltaPoint = Vector3.zero;
        }
    }
    #endregion

    #region 伤害
    public void Hurt(FightSkill skill, FightSkillRecordData record, FightHero attacker, Vector3 targetOffset)
    {
        if (isDie)
            return;
        float damage = attacker != null
            ? skill.curInfo.GetAttackDamage(record, attacker, this)
            : skill.curInfo.GetAttackDamage(record, 0f, 0f, this);
        OnHurt(skill, record, attacker, damage, targetOffset);
    }

    public void Hurt(FightSkill skill, FightSkillRecordData record, FightGroup attackers, Vector3 targetOffset)
    {
        if (isDie)
            return;
        OnHurt(skill, record, attackers.lead, skill.curInfo.GetAttackDamage(record, attackers, this), targetOffset);
    }

    void OnHurt(FightSkill skill, FightSkillRecordData record, FightHero attacker, float damage, Vector3 targetOffset)
    {
        FightSkillEffectData effect = record.GetEffect(skill.curInfo);
        SkillAttackEffectInfoData attack = effect != null ? effect.GetAttack() : null;
        int element = skill.curInfo.GetAttackElement();
        if (element == 0 && attacker != null)
            element = attacker.data.element;
        HurtDamageDeal(skill, attacker, Mathf.FloorToInt(damage * skill.damageMuit), attack != null ? attack.GetHurtType() : HurtType.NORMAL, false, element);
        if (attacker != null && attacker.group != null && skill.data.type != SkillType.ANGRY)
            attacker.group.angry += attacker.data.angryAdd;
        if (attack != null && !isDie)
        {
            Repel(attacker, attack.GetRepel(), targetOffset);
            bool isLastHurt = record.IsLastHurt(skill);
            BuffInfoData buff = attack.GetBuff();
            if (attack.GetBuffCamp() == HurtCamp.ENEMY && buff != null && Random.value < attack.buffOdds
                && (!buff.IsOnlyAtLastHurt() || isLastHurt))
            {
                AddBuff(buff, attacker, skill.curInfo, effect, HurtCamp.ENEMY, true, true);
            }
            // The attacker's passives aimed at enemies land on the one it hits, under the same
            // conditions FightSkill.CheckAddBuff uses for the others.
            if (attacker != null && attacker.data.passiveSkills != null)
            {
                foreach (FightSkillData passive in attacker.data.passiveSkills)
                {
                    SkillBuffEffectInfoData passiveBuff = passive.GetCurInfo().GetSkillBuff();
                    if (passiveBuff == null || passiveBuff.GetRange().GetHurtCamp() != HurtCamp.ENEMY)
                        continue;
                    SkillBuffCondition condition = passiveBuff.GetCondition();
                    if (condition == SkillBuffCondition.AFTER_ATTACK
                        || (condition == SkillBuffCondition.AFTER_NORAML_ATTACK && skill.data.type == SkillType.NORMAL)
                        || (condition == SkillBuffCondition.AFTER_ACTIVE_ATTACK && skill.data.type == SkillType.ACTIVE))
                    {
                        BuffInfoData pBuff = passiveBuff.GetBuff();
                        if (pBuff != null && passive.IsUseAble() && passive.CheckUseCount(pBuff.count)
                            && Random.value < passiveBuff.buffOdds && (!pBuff.IsOnlyAtLastHurt() || isLastHurt))
                        {
                            passive.Use();
                            AddBuff(pBuff, attacker, skill.curInfo, effect, HurtCamp.ENEMY, true, true);
                        }
                    }
                }
            }
        }
        CheckDie(attacker);
    }

    /// <summary>
    /// Takes damage: the shield first, then health. FightMain adds what the player's side deals to
    /// the fight's damage total.
    /// </summary>
    public void HurtDamageDeal(FightSkill skill, FightHero attacker, int damage, HurtType hurtType, bool isCrit, int element)
    {
        if (isDie || damage <= 0)
            return;
        float shield = Mathf.Min(tempHealth, damage);
        tempHealth -= shield;
        health -= damage - shield;
        FightMain.Instance.OnDamage(this, damage);
    }

    public void CheckDie(FightHero killer)
    {
        if (isDie || health > 0)
            return;
        isDie = true;
        dieTime = FightMain.Instance.time;
        if (curSkill != null)
            curSkill.Halt();
        nextSkill = null;
        foreach (FightBuff buff in buffs.ToArray())
            buff.Destory();
        buffs.Clear();
        DestoryLinkEffect();
        if (actor != null)
        {
            actor.StopMove();
        }
        FightMain.Instance.OnHeroDie(this, killer);
    }
    #endregion

    #region BUFF
    /// <summary>
    /// Puts buff on this hero. A buff of the same id from the same caster is restarted instead of
    /// stacked.
    /// </summary>
    public void AddBuff(BuffInfoData buff, FightHero caster, SkillInfoData skill, FightSkillEffectData effect, HurtCamp hurtCamp, bool cal, bool showTip)
    {
        if (isDie || buff == null)
            return;
        FightBuff old = buffs.Find(b => !b.isDestory && b.auraSource == null && b.data.id == buff.id && b.caster == caster);
        if (old != null)
        {
            old.Reset();
            return;
        }
        FightBuff fightBuff = new FightBuff(buff);
        fightBuff.caster = caster;
        fightBuff.skill = skill;
        fightBuff.skillEffect = effect;
        fightBuff.Start(this, cal, showTip);
        if (showTip && !fightBuff.isDestory)
            ShowBuffIcon(fightBuff);
    }

    /// <summary>
    /// The buffs a formation's hero brings into the fight, the ones its fight power counts: the
    /// formation's team, group and relationship buffs (friendBuffs, from CaluFriendBuffs) and the
    /// map buffs of its passive skills, an aura among them spreading from the hero to its side. Each
    /// is a buff of its own for its duration (0: the whole fight); the hero starts at its buffed
    /// full health.
    /// </summary>
    public void AddMapBuffs()
    {
        foreach (BuffInfoData buff in data.userHero.friendBuffs)
            StartMapBuff(buff, null);
        foreach (FightSkillData passive in data.passiveSkills)
        {
            foreach (BuffInfoData buff in passive.GetCurInfo().GetAllBuffs())
                StartMapBuff(buff, passive.GetCurInfo());
        }
        CalAllProperty();
        health = data.maxHealth;
    }

    void StartMapBuff(BuffInfoData buff, SkillInfoData skill)
    {
        if (buff == null)
            return;
        FightBuff fightBuff = new FightBuff(buff);
        fightBuff.caster = this;
        fightBuff.skill = skill;
        fightBuff.Start(this, false, false);
        ShowBuffIcon(fightBuff);
    }

    public void AddAuraBuff(FightBuff source)
    {
        if (isDie || buffs.Exists(b => b.auraSource == source && !b.isDestory))
            return;
        FightBuff child = new FightBuff(source.data);
        child.caster = source.caster;
        child.skill = source.skill;
        child.skillEffect = source.skillEffect;
        child.auraSource = source;
        child.Start(this, true, false);
        ShowBuffIcon(child);
    }

    void ShowBuffIcon(FightBuff buff)
    {
        if (buff.IsShowIcon() && header != null && header.buffBar != null)
            header.buffBar.AddBuff(buff);
    }

    public void RemoveAuraBuff(FightBuff source)
    {
        foreach (FightBuff child in buffs.FindAll(b => b.auraSource == source))
        {
            child.Destory();
            buffs.Remove(child);
        }
    }
    #endregion

    #region 连线
    /// <summary>
    /// The musou link: a beam in the skill's element colour from this hero to the skill's target.
    /// </summary>
    public void CreateLinkEffect(Color color)
    {
        linkColor = color;
    }

    public void SetLinkEffectTarget(FightHero target)
    {
        if (linkColor != Color.clear)
            linkTarget = target;
    }

    public void DestoryLinkEffect()
    {
        linkColor = Color.clear;
        linkTarget = null;
    }
    #endregion

    /// <summary>
    /// Removes the actor and header from the world.
    /// </summary>
    public void Dispose()
    {
        UIActorHeaderMgr.Instance.Remove(this);
        if (actor != null)
        {
            Object.Destroy(actor.gameObject);
            actor = null;
        }
    }
}
