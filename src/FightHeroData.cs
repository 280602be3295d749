/*
 * Holds one battle combatant's identity, skills and combat stats, filled from a player hero, a
 * summon or a monster group through one of the CopyFrom overloads. Each CopyFrom writes identity
 * plus the Base and Equip values, builds FightSkillData objects that point back to this object,
 * and ends by calling CalAllProperty, which derives the live stats. CalAllProperty can be called
 * again with buff effects, passed directly or gathered from a FightHero or a list of BuffInfoData.
 * It rebuilds every derived stat from the base values each time, so buffs never pile up across
 * calls. Derived stats are stored encrypted through ObscuredFloat and read back through float
 * properties.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

public class FightHeroData : Data
{
    public const float HERO_DELAY_TIME = 1f;

    public static string GOLD_ASSETID = "Prefabs/Model/gold";
    public static string GOLD2_ASSETID = "Prefabs/Effect/SceneEffects/guangqiutuiwei";

    /// <summary>
    /// For players this is the user hero's id and for monsters the monster id; the summon path
    /// leaves it unchanged.
    /// </summary>
    public int id;
    public HeroType type;
    public UserHeroData userHero;
    public MonsterInfoData monsterInfo;
    public string summonAsset;
    /// <summary>
    /// Snapshot of the user hero's level and exp, taken only when CopyFrom runs with isReset true;
    /// calls without reset leave these as they were.
    /// </summary>
    public int oldLevel;
    public int oldExp;

    public float lifeTime;

    public int heroId;
    public MonsterType monsterType;
    public int specType;
    /// <summary>
    /// Formation slot for players, 0 when there is no running fight or no formation, and the
    /// group's monsterNum for monsters.
    /// </summary>
    public int groupNum;
    public string name;
    public string icon;
    public string image;
    public int star;
    public int level;
    public int element;
    /// <summary>
    /// These ints hold ObscuredFloat.Encrypt output rather than stat values, so read and write them
    /// only through the float properties below.
    /// </summary>
    private int mMaxHealth;			//最大血量 
    private int mCrit;				    //暴击伤害
    private int mMiss;				    //闪避成功率
    private int mHit;				    //命中成功率
    private int mAttackSpeed;  //攻击间隔
    private int mRunSpeed;	    //跑步速度
    private int mDamage;			//物理攻击
    private int mDamageS;			//法术攻击
    private int mDefend;			//物理防御
    private int mDefendS;			//法术防御
    /// <summary>
    /// Unlike the other bases, these two start with defaults; CopyFrom overwrites runSpeedBase for
    /// players and monsters, but nothing in this class changes attackSpeedBase.
    /// </summary>
    public float attackSpeedBase = 1f;  //攻击间隔
    public float runSpeedBase = 5.5f;	    //跑步速度
    public float attackWeight;		//攻击权重
    public float visionDistance;	//视野距离 搜索敌人距离
    public float angryAdd;		    //怒气加成
    /// <summary>
    /// Equipment bonuses, set only from a user hero. CalAllProperty adds them to the matching base
    /// before buffs, but buffs get only the base, not base plus equipment, as their reference
    /// value.
    /// </summary>
    public float hpEquip;
    public float damageEquip;
    public float damageSEquip;
    public float defendEquip;
    public float defendSEquip;
    //以下以基础值为自动
    public float maxHealthBase;			//最大血量 
    public float critBase;				//暴击伤害
    public float missBase;				//闪避成功率
    public float hitBase;				//命中成功率
    public float damageBase;			//物理攻击
    public float damageSBase;			//法术攻击
    public float defendBase;			//物理防御
    public float defendSBase;			//法术防御
    public float attackWeightBase;		//攻击权重
    public float visionDistanceBase;	//视野距离 搜索敌人距离
    public float angryAddBase;	//怒气加成
    /// <summary>
    /// Flat additions to attack weight and vision distance in CalAllProperty; this class never sets
    /// them, and buffs never change these two stats.
    /// </summary>
    public float attackWeightAdd;		//攻击权重
    public float visionDistanceAdd;	//视野距离 搜索敌人距离

    public bool isLongRange;	//远程
    //两个技能
    public FightSkillData activeSkill;
    public FightSkillData normalSkill;
    public List<FightSkillData> bossSkills;
    public List<FightSkillData> passiveSkills;



    /// <summary>
    /// Each stat property decrypts on read and encrypts on write, so a compound update such as
    /// maxHealth += x in CalAllProperty does one decrypt and one encrypt.
    /// </summary>
    public float maxHealth
    {
        get { return ObscuredFloat.Decrypt(mMaxHealth); }
        set { mMaxHealth = ObscuredFloat.Encrypt(value); }
    }
    public float crit
    {
        get { return ObscuredFloat.Decrypt(mCrit); }
        set { mCrit = ObscuredFloat.Encrypt(value); }
    }
    public float miss
    {
        get { return ObscuredFloat.Decrypt(mMiss); }
        set { mMiss = ObscuredFloat.Encrypt(value); }
    }

    public float hit
    {
        get { return ObscuredFloat.Decrypt(mHit); }
        set { mHit = ObscuredFloat.Encrypt(value); }
    }
    public float attackSpeed
    {
        get { return ObscuredFloat.Decrypt(mAttackSpeed); }
        set { mAttackSpeed = ObscuredFloat.Encrypt(value); }
    }
    public float runSpeed
    {
        get { return ObscuredFloat.Decrypt(mRunSpeed); }
        set { mRunSpeed = ObscuredFloat.Encrypt(value); }
    }
    public float damage
    {
        get { return ObscuredFloat.Decrypt(mDamage); }
        set { mDamage = ObscuredFloat.Encrypt(value); }
    }
    public float damageS
    {
        get { return ObscuredFloat.Decrypt(mDamageS); }
        set { mDamageS = ObscuredFloat.Encrypt(value); }
    }
    public float defend
    {
        get { return ObscuredFloat.Decrypt(mDefend); }
        set { mDefend = ObscuredFloat.Encrypt(value); }
    }
    public float defendS
    {
        get { return ObscuredFloat.Decrypt(mDefendS); }
        set { mDefendS = ObscuredFloat.Encrypt(value); }
    }
    public List<FightHeroData> CreateFrom(UserFormationDataBase enemyFormation, List<UserHeroDataBase> enemyHero,
        List<UserEquipDataBase> enemyEquip, List<UserSkillDataBase> enemySkill)
    {
        var datas = new List<FightHeroData>();

        return datas;
    }

    /// <summary>
    /// Looks only at monsterType, which only the monster CopyFrom sets; players and summons keep
    /// whatever monsterType the object already held.
    /// </summary>
    public bool isBoss
    {
        get
        {
            return monsterType == MonsterType.BOSS;
        }
    }
    public bool isWorldBoss
    {
        get
        {
            return monsterType == MonsterType.WORLDBOSS;
        }
    }
    public bool isDoorGuard
    {
        get
        {
            return monsterType == MonsterType.DOORGUARD;
        }
    }
    /// <summary>
    /// Prefers the user hero's icon, then the monster's. Summons set neither and get null, and the
    /// icon field copied in CopyFrom is not used here.
    /// </summary>
    public string GetIcon()
    {
        if (userHero != null)
        {
            return userHero.GetIcon();
        }
        if (monsterInfo != null)
        {
            return monsterInfo.GetIcon();
        }
        return null;
    }
    /// <summary>
    /// Does nothing while FightMain.preLoadEffect is off; otherwise asks ResMgr to load each
    /// non-empty id from GetAssets, passing resFlag through. Repeated ids are requested again
    /// because GetAssets keeps duplicates.
    /// </summary>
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

    /// <summary>
    /// Collects asset ids from the normal and active skills only; passive and boss skills add
    /// nothing.
    /// </summary>
    public List<string> GetAssets()
    {
        List<string> assetIds = new List<string>();

        if (normalSkill != null)
        {
            assetIds.AddRange(normalSkill.GetAssets());
        }

        if (activeSkill != null)
        {
            assetIds.AddRange(activeSkill.GetAssets());
        }
        return assetIds;
    }

    /// <summary>
    /// CalBaseProperty runs first so the hp, ap, sp, ac, sc and equipment fields read below are
    /// current. With isReset false the existing skills, passives and old exp and level are kept and
    /// only stats are copied again, so a fresh object called with false ends up with no skills.
    /// </summary>
    public void CopyFrom(UserHeroData source, bool isReset)
    {
        userHero = source;
        source.CalBaseProperty();
        // The formation lookup needs a running FightMain for its modeId; without one, or with no
        // formation found, groupNum falls back to 0.
        var formation = FightMain.Instance != null ? source.GetRoot().GetCurFormation(FightMain.Instance.modeId) : null;
        id = source.id;
        groupNum = formation != null ? formation.GetHeroPosition(source.id) : 0;
        type = HeroType.PLAYER;
        heroId = source.heroId;
        level = source.level;
        star = source.GetStar();
        hpEquip = source.hpEquip;
        damageEquip = source.apEquip;
        damageSEquip = source.spEquip;
        defendEquip = source.acEquip;
        defendSEquip = source.scEquip;
        maxHealthBase = source.hp;
        damageBase = source.ap;
        damageSBase = source.sp;
        defendBase = source.ac;
        defendSBase = source.sc;
        // Players get a fixed crit base of 0.05 and a vision base of 6, while the miss and hit
        // bases keep whatever values they already had.
        critBase = 0.05f;
        HeroInfoData info = source.GetInfo();
        name = info.name;
        icon = info.icon;
        image = info.image;
        // isMelee 0 marks a ranged unit; any other value is treated as melee.
        isLongRange = info.isMelee == 0;
        element = info.element;
        runSpeedBase = info.speed;
        attackWeightBase = info.mockValue;
        //怒气加成 
        angryAddBase = info.musou;
        visionDistanceBase = 6f;

        //技能
        if (isReset)
        {
            oldExp = source.exp;
            oldLevel = source.level;

            normalSkill = null;
            activeSkill = null;
            // A skill id of 0 means no skill; any other id must exist in SkillInfoDataDictionary,
            // or the indexer throws KeyNotFoundException.
            if (info.uSkillId != 0)
            {
                normalSkill = new FightSkillData();
                normalSkill.InitData(this, StaticData.Instance.SkillInfoDataDictionary[info.uSkillId]);
                // Replaces the chained cooldowns from InitData with a single stage equal to
                // GetDurTime(false) plus 1, for example 0.8 + 1 = 1.8. It also writes coolTime
                // onto the SkillInfoData object taken from StaticData.
                normalSkill.SetNormalCoolTime(normalSkill.info.GetDurTime(false) + (isLongRange ? 1f : 1f));
            }
            if (info.aSkillId != 0)
            {
                activeSkill = new FightSkillData();
                activeSkill.InitData(this, StaticData.Instance.SkillInfoDataDictionary[info.aSkillId]);
            }
            //被动技能
            passiveSkills = new List<FightSkillData>();
            foreach (UserSkillData userSkill in source.GetPassiveSkills())
            {
                FightSkillData rehavData = new FightSkillData();
                rehavData.InitData(this, userSkill.GetInfo());
                passiveSkills.Add(rehavData);
            }
        }
        // No buffs are passed here, so after any CopyFrom the stats are base plus equipment,
        // clamped and floored.
        CalAllProperty();
    }

    /// <summary>
    /// Needs passiveSkills to exist already; only the user-hero path with isReset and the monster
    /// path create it.
    /// </summary>
    public void AddPassiveSkill(SkillInfoData v)
    {
        FightSkillData rehavData = new FightSkillData();
        rehavData.InitData(this, v);
        passiveSkills.Add(rehavData);
    }
    /// <summary>
    /// Sets only type, heroId, lifetime, vision and an optional normal skill. Stats, active skill
    /// and passives keep their earlier values, so CalAllProperty works from whatever bases this
    /// object held. GetAssetId returns summonAsset, which this method does not set.
    /// </summary>
    public void CopyFrom(SummonInfoData summon)
    {
        type = HeroType.SUMMON;
        heroId = summon.id;
        lifeTime = summon.lifeTime;
        visionDistanceBase = summon.hurtLength;
        if (summon.skillId != 0)
        {
            normalSkill = new FightSkillData();
            normalSkill.InitData(this, StaticData.Instance.SkillInfoDataDictionary[summon.skillId]);
        }
        CalAllProperty();
    }
    public void CopyFrom(MonsterGroupInfoData monsterGroup)
    {
        // Treasure monsters become HeroType.TREA, which GetAssetId handles like players; every
        // other monster type becomes HeroType.MONSTER.
        type = monsterGroup.GetMonster().GetMonsterType() == MonsterType.TREA ? HeroType.TREA : HeroType.MONSTER;
        id = monsterGroup.GetMonster().id;
        monsterType = monsterGroup.GetMonster().GetMonsterType();
        groupNum = monsterGroup.monsterNum;
        element = monsterGroup.GetMonster().element;
        specType = monsterGroup.type;
        monsterInfo = monsterGroup.GetMonster();

        heroId = monsterInfo.id;
        name = monsterInfo.name;
        icon = monsterInfo.icon;
        image = monsterInfo.image;
        level = monsterInfo.level;
        maxHealthBase = monsterInfo.hp;
        damageBase = monsterInfo.ap;
        damageSBase = monsterInfo.sp;
        defendBase = monsterInfo.ac;
        defendSBase = monsterInfo.sc;
        critBase = monsterInfo.crit;
        visionDistanceBase = monsterInfo.guardRange;
        runSpeedBase = monsterInfo.speed;
        attackWeightBase = monsterInfo.mockValue;
        angryAddBase = monsterInfo.musou;

        isLongRange = monsterInfo.isMelee == 0;

        //技能

        normalSkill = null;
        activeSkill = null;
        if (monsterInfo.uSkillId != 0)
        {
            normalSkill = new FightSkillData();
            normalSkill.InitData(this, StaticData.Instance.SkillInfoDataDictionary[monsterInfo.uSkillId]);
            // Same normal-attack cooldown rule as the player path: duration plus 1.
            normalSkill.SetNormalCoolTime(normalSkill.info.GetDurTime(false) + (isLongRange ? 1f : 1f));
        }
        if (monsterInfo.aSkillId != 0)
        {
            activeSkill = new FightSkillData();
            activeSkill.InitData(this, StaticData.Instance.SkillInfoDataDictionary[monsterInfo.aSkillId]);
        }
        //被动技能
        passiveSkills = new List<FightSkillData>();
        foreach (SkillInfoData skillInfo in monsterGroup.GetMonster().GetPassiveSkills())
        {
            FightSkillData rehavData = new FightSkillData();
            rehavData.InitData(this, skillInfo);
            passiveSkills.Add(rehavData);
        }


        // World bosses gather both GetBossSkills groups, 0 then 1, into one list. Other monsters
        // leave bossSkills as it was.
        if (monsterGroup.GetMonster().GetMonsterType() == MonsterType.WORLDBOSS)
        {
            bossSkills = new List<FightSkillData>();
            foreach (SkillInfoData skillInfo in monsterGroup.GetMonster().GetBossSkills(0))
            {
                FightSkillData rehavData = new FightSkillData();
                rehavData.InitData(this, skillInfo);
                bossSkills.Add(rehavData);
            }
            foreach (SkillInfoData skillInfo in monsterGroup.GetMonster().GetBossSkills(1))
            {
                FightSkillData rehavData = new FightSkillData();
                rehavData.InitData(this, skillInfo);
                bossSkills.Add(rehavData);
            }

        }
        CalAllProperty();

    }
    /// <summary>
    /// Returns 0 without a normal skill. Otherwise it returns the distance of the normal skill's
    /// current section, which can change as that skill's charge level changes.
    /// </summary>
    public float GetNeedDistance()
    {
        if (normalSkill == null)
        {
            return 0;
        }
        return normalSkill.GetCurInfo().needDistance;
    }
    /// <summary>
    /// Only PLAYER, TREA and GOLD map image to a model name, and SUMMON returns summonAsset; plain
    /// monsters and any other type get null.
    /// </summary>
    public string GetAssetId()
    {
        string assetId = null;
        if (type == HeroType.PLAYER || type == HeroType.TREA || type == HeroType.GOLD)
        {
            assetId = HeroInfoData.GetModelFullNameByImage(image);
        }
        else if (type == HeroType.SUMMON)
        {
            assetId = summonAsset;
        }
        return assetId;
    }
    /// <summary>
    /// image must be a numeric string that is a key in ModelMovieInfoDictionary, or int.Parse or
    /// the lookup throws. Only the four passive_skill_N names map to clips; any other name yields
    /// null.
    /// </summary>
    public string GetSkillMovie(string movie)
    {
        ModelMovieInfoData modelMovie = StaticData.Instance.ModelMovieInfoDictionary[int.Parse(image)];
        switch (movie)
        {
            case "passive_skill_1":
                return modelMovie.pSkill1;
            case "passive_skill_2":
                return modelMovie.pSkill2;
            case "passive_skill_3":
                return modelMovie.pSkill3;
            case "passive_skill_4":
                return modelMovie.pSkill4;
            default:
                return null;
        }
    }
    /// <summary>
    /// Needs the same numeric, existing image key as GetSkillMovie.
    /// </summary>
    public string GetSprintEffect()
    {
        ModelMovieInfoData modelMovie = StaticData.Instance.ModelMovieInfoDictionary[int.Parse(image)];
        return modelMovie.sprintAnim;
    }

    /// <summary>
    /// Gathers effects from the hero's buffs that are not marked destroyed, skips buffs whose
    /// GetEffects returns null, and recalculates from the combined list.
    /// </summary>
    public void CalAllProperty(FightHero hero)
    {
        List<BuffEffectInfoData> vs = new List<BuffEffectInfoData>();
        foreach (FightBuff buff in hero.buffs)
        {
            if (!buff.isDestory)
            {
                List<BuffEffectInfoData> effects = buff.data.GetEffects();
                if (effects != null)
                {
                    vs.AddRange(effects);
                }
            }
        }
        CalAllProperty(vs);
    }
    /// <summary>
    /// Flattens the buff list into its effects with GetEffectsInBuffs, then recalculates.
    /// </summary>
    public void CalAllProperty(List<BuffInfoData> buffs)
    {
        CalAllProperty(BuffInfoData.GetEffectsInBuffs(buffs));
    }
    /// <summary>
    /// Always restarts from base plus equipment, so passing null or an empty list removes every
    /// buff effect from the stats.
    /// </summary>
    public void CalAllProperty(List<BuffEffectInfoData> buffs = null)
    {
        maxHealth = maxHealthBase + hpEquip;
        crit = critBase;
        miss = missBase;
        hit = hitBase;
        attackSpeed = attackSpeedBase;
        runSpeed = runSpeedBase;
        damage = damageBase + damageEquip;
        damageS = damageSBase + damageSEquip;
        defend = defendBase + defendEquip;
        defendS = defendSBase + defendSEquip;
        attackWeight = attackWeightBase + attackWeightAdd;
        visionDistance = visionDistanceBase + visionDistanceAdd;
        angryAdd = angryAddBase;
        if (buffs != null)
        {
            foreach (BuffEffectInfoData buff in buffs)
            {
                // Each effect adds GetValueAdd of the stat's base, never of equipment or earlier
                // buffs, so two buffs on one stat add independently. ADD_BOSS_ALL changes the four
                // attack and defence stats at once, and unlisted effect types are ignored.
                BuffEffectType buffEffectType = buff.GetEffectType();
                switch (buffEffectType)
                {
                    case BuffEffectType.ADD_AP:
                        damage += buff.GetValueAdd(damageBase);
                        break;
                    case BuffEffectType.ADD_AC:
                        defend += buff.GetValueAdd(defendBase);
                        break;
                    case BuffEffectType.ADD_SP:
                        damageS += buff.GetValueAdd(damageSBase);
                        break;
                    case BuffEffectType.ADD_SC:
                        defendS += buff.GetValueAdd(defendSBase);
                        break;
                    case BuffEffectType.ADD_HPMAX:
                        maxHealth += buff.GetValueAdd(maxHealthBase);
                        break;
                    case BuffEffectType.ADD_MISS:
                        miss += buff.GetValueAdd(missBase);
                        break;
                    case BuffEffectType.ADD_HIT:
                        hit += buff.GetValueAdd(hitBase);
                        break;
                    case BuffEffectType.ADD_CRT:
                        crit += buff.GetValueAdd(critBase);
                        break;
                    case BuffEffectType.ADD_RUNSPEED:
                        runSpeed += buff.GetValueAdd(runSpeedBase);
                        break;
                    case BuffEffectType.ADD_ATTACKSPEED:
                        attackSpeed += buff.GetValueAdd(attackSpeedBase);
                        break;
                    case BuffEffectType.ADD_BOSS_ALL:
                        damage += buff.GetValueAdd(damageBase);
                        damageS += buff.GetValueAdd(damageSBase);
                        defend += buff.GetValueAdd(defendBase);
                        defendS += buff.GetValueAdd(defendSBase);
                        break;
                }
            }
        }
        // Health is raised to at least 20% of base and then rounded down. For example, base 1000,
        // equipment 200 and a buff adding -1100 give 100, which is raised to 200; in PVP that is
        // then doubled to 400. Crit, miss, hit and the two speeds get no clamp.
        maxHealth = Mathf.Floor(Mathf.Max(maxHealth, maxHealthBase * 0.2f));
        if (FightMain.Instance != null && FightMain.Instance.IsPVP())
        {
            maxHealth *= 2;
        }
        // Attack and defence use the same 20% floor before rounding down: damageBase 55 with
        // damage 8 gives max(8, 11) = 11.
        damage = Mathf.Floor(Mathf.Max(damage, damageBase * 0.2f));
        damageS = Mathf.Floor(Mathf.Max(damageS, damageSBase * 0.2f));
        defend = Mathf.Floor(Mathf.Max(defend, defendBase * 0.2f));
        defendS = Mathf.Floor(Mathf.Max(defendS, defendSBase * 0.2f));
        if (normalSkill != null)
        {
            // Pushes attack speed into the normal skill, where it scales elapsed time in
            // GetTotalTime; a value of 2 fills cooldown stages twice as fast.
            normalSkill.attackSpeed = attackSpeed;
        }
    }

    private static Dictionary<string, int> ll;
}
