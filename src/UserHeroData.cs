/*
 * Holds one owned hero's state on top of UserHeroDataBase: level, experience, strengthening level,
 * five equipment slot ids and eight passive-skill slot ids, plus derived combat stats kept in
 * encoded form through the ObscuredInt and ObscuredFloat Encrypt/Decrypt helpers. Template data
 * comes from StaticData keyed by heroId. Equipment, skills, formations and counters are resolved
 * through the Profile returned by GetRoot. CalBaseProperty derives base stats from level and
 * strengthening and godship multipliers from the player's godship level, then calls
 * CalEquipProperty, which needs those multipliers set first. Equip and skill changes and level-ups
 * end by calling CalBaseProperty, so the cached stats follow the slots.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserHeroData : UserHeroDataBase, IPackageData, IStrengthData
{
  /// <summary>
  /// Cached result of the last CaluFightPower call; GetFightPower returns this value without
  /// recomputing it.
  /// </summary>
  public int fightPower;
  /// <summary>
  /// Backing fields for the encoded stat properties below; they hold encoded values and are only
  /// meaningful when read back through their property.
  /// </summary>
  private int mhpSpirit;
  private int mapSpirit;
  private int macSpirit;
  private int mspSpirit;
  private int mscSpirit;
  private int mhpEquip;
  private int mapEquip;
  private int macEquip;
  private int mspEquip;
  private int mscEquip;
  private int mac;
  private int mhp;
  private int map;
  private int msp;
  private int msc;
  /// <summary>
  /// Paired with Profile.Instance.newHeroCount; ClearNewTag lowers that counter only while this
  /// flag is still set.
  /// </summary>
  public bool isNew;
  /// <summary>
  /// Set by AddExp when the hero first reaches max level; paired with
  /// Profile.Instance.newHeroMaxCount through ClearNewMaxTag.
  /// </summary>
  public bool isNewMax;
  private int mExp;
  public int idInServer;
  /// <summary>
  /// The slot loops in this class use the literal bounds 5 and 8, which match these constants.
  /// </summary>
  public const int MAX_EQUIP_SLOT = 5;
  public const int MAX_SKILL_SLOT = 8;
  /// <summary>
  /// Buff lists rebuilt from scratch by CaluFriendBuffsAlone. IsActive reads groupBuffs1 when asked
  /// with count 2 and groupBuffs2 otherwise.
  /// </summary>
  public List<TeamBuffInfoData> teamBuffs = new List<TeamBuffInfoData>();
  public List<HeroGroupInfoData> groupBuffs1 = new List<HeroGroupInfoData>();
  public List<HeroGroupInfoData> groupBuffs2 = new List<HeroGroupInfoData>();
  public List<HeroRelationshipInfoData> relationShipBuffs = new List<HeroRelationshipInfoData>();
  public List<BuffInfoData> friendBuffs = new List<BuffInfoData>();

  /// <summary>
  /// Godship multiplier for HP, set by CalBaseProperty and used by CalEquipProperty to scale
  /// equipment HP.
  /// </summary>
  public float hpSpirit
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mhpSpirit);
    }
    set
    {
      this.mhpSpirit = ObscuredFloat.Encrypt(value);
    }
  }

  public float apSpirit
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mapSpirit);
    }
    set
    {
      this.mapSpirit = ObscuredFloat.Encrypt(value);
    }
  }

  public float acSpirit
  {
    get
    {
      return ObscuredFloat.Decrypt(this.macSpirit);
    }
    set
    {
      this.macSpirit = ObscuredFloat.Encrypt(value);
    }
  }

  public float spSpirit
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mspSpirit);
    }
    set
    {
      this.mspSpirit = ObscuredFloat.Encrypt(value);
    }
  }

  public float scSpirit
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mscSpirit);
    }
    set
    {
      this.mscSpirit = ObscuredFloat.Encrypt(value);
    }
  }

  /// <summary>
  /// Equipment HP contribution, already multiplied by hpSpirit; zeroed and re-summed by
  /// CalEquipProperty.
  /// </summary>
  public float hpEquip
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mhpEquip);
    }
    set
    {
      this.mhpEquip = ObscuredFloat.Encrypt(value);
    }
  }

  public float apEquip
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mapEquip);
    }
    set
    {
      this.mapEquip = ObscuredFloat.Encrypt(value);
    }
  }

  public float acEquip
  {
    get
    {
      return ObscuredFloat.Decrypt(this.macEquip);
    }
    set
    {
      this.macEquip = ObscuredFloat.Encrypt(value);
    }
  }

  public float spEquip
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mspEquip);
    }
    set
    {
      this.mspEquip = ObscuredFloat.Encrypt(value);
    }
  }

  public float scEquip
  {
    get
    {
      return ObscuredFloat.Decrypt(this.mscEquip);
    }
    set
    {
      this.mscEquip = ObscuredFloat.Encrypt(value);
    }
  }

  /// <summary>
  /// Base stat from level and strengthening only, floored to an int by CalBaseProperty.
  /// </summary>
  public int ac
  {
    get
    {
      return ObscuredInt.Decrypt(this.mac);
    }
    set
    {
      this.mac = ObscuredInt.Encrypt(value);
    }
  }

  public int hp
  {
    get
    {
      return ObscuredInt.Decrypt(this.mhp);
    }
    set
    {
      this.mhp = ObscuredInt.Encrypt(value);
    }
  }

  public int ap
  {
    get
    {
      return ObscuredInt.Decrypt(this.map);
    }
    set
    {
      this.map = ObscuredInt.Encrypt(value);
    }
  }

  public int sp
  {
    get
    {
      return ObscuredInt.Decrypt(this.msp);
    }
    set
    {
      this.msp = ObscuredInt.Encrypt(value);
    }
  }

  public int sc
  {
    get
    {
      return ObscuredInt.Decrypt(this.msc);
    }
    set
    {
      this.msc = ObscuredInt.Encrypt(value);
    }
  }

  /// <summary>
  /// Encoded experience; this property hides the base class's exp, so reads on this type go through
  /// mExp.
  /// </summary>
  public int exp
  {
    get
    {
      return ObscuredInt.Decrypt(this.mExp);
    }
    set
    {
      this.mExp = ObscuredInt.Encrypt(value);
    }
  }

  /// <summary>
  /// Copies the base class's exp into the encoded property; without this the encoded field would
  /// start at zero.
  /// </summary>
  protected override void InitData()
  {
    this.exp = base.exp;
  }

  /// <summary>
  /// True when any of slots 1 to 5 resolves to no equipment, including a slot whose id finds
  /// nothing in the profile.
  /// </summary>
  public bool HasEmptyEquipSlot()
  {
    for (int slot = 1; slot <= 5; ++slot)
    {
      if (this.GetEquip(slot) == null)
        return true;
    }
    return false;
  }

  public bool IsStrNoFull()
  {
    return this.GetStrLevel() < this.GetInfo().maxStrenthLevel;
  }

  /// <summary>
  /// True when at least one equipped item is below its own max strengthen level; empty slots are
  /// skipped.
  /// </summary>
  public bool IsEquipStrNoFull()
  {
    for (int slot = 1; slot <= 5; ++slot)
    {
      UserEquipData equip = this.GetEquip(slot);
      if (equip != null && equip.GetStrLevel() < equip.GetInfo().maxStrenthLevel)
        return true;
    }
    return false;
  }

  public string GetName()
  {
    return this.GetInfo().GetName();
  }

  /// <summary>
  /// Returns a constant 0 for this hero.
  /// </summary>
  public int GetNumber()
  {
    return 0;
  }

  public int GetStar()
  {
    return this.GetInfo().GetStar();
  }

  public string GetIcon()
  {
    return this.GetInfo().GetIcon();
  }

  public string GetDesc()
  {
    return this.GetInfo().GetDesc();
  }

  public int GetStrLevel()
  {
    return this.strLevel;
  }

  public int GetID()
  {
    return this.id;
  }

  public bool IsNew()
  {
    return this.isNew;
  }

  public bool IsNewMax()
  {
    return this.isNewMax;
  }

  public void SetStrLevel(int v)
  {
    this.strLevel = v;
  }

  public int GetStrOffest()
  {
    return this.strOffset;
  }

  public void SetStrOffset(int v)
  {
    this.strOffset = v;
  }

  /// <summary>
  /// Looks up the template by heroId, not by the instance id; a missing key makes the Dictionary
  /// indexer throw KeyNotFoundException.
  /// </summary>
  public HeroInfoData GetInfo()
  {
    return StaticData.Instance.HeroInfoDataDictionary[this.heroId];
  }

  /// <summary>
  /// Formations store hero instance ids, so the comparison uses id rather than heroId.
  /// </summary>
  public bool IsInFormation(UserFormationData formation)
  {
    return this.id == formation.heroId_1 || this.id == formation.heroId_2 || this.id == formation.heroId_3;
  }

  /// <summary>
  /// Uses the owning root when one is set, otherwise the Profile singleton, so methods resolving
  /// slots work for heroes with no root assigned.
  /// </summary>
  public Profile GetRoot()
  {
    if (this.root != null)
      return this.root as Profile;
    return Profile.Instance;
  }

  /// <summary>
  /// True when this hero appears in any formation of the root profile; an empty formation list
  /// gives false.
  /// </summary>
  public bool IsInFormation()
  {
    using (List<UserFormationData>.Enumerator enumerator = this.GetRoot().userFormation.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        UserFormationData current = enumerator.Current;
        if (this.IsInFormation(current))
          return true;
      }
    }
    return false;
  }

  public bool IsAbleToStrength()
  {
    return this.strLevel < this.GetInfo().maxStrenthLevel;
  }

  /// <summary>
  /// Needs strengthening at max, level at max and star below MAX_STAR all at once.
  /// </summary>
  public bool IsAbleToRaiseStar() 
  {
    return this.strLevel == this.GetInfo().maxStrenthLevel && this.level == this.GetInfo().maxLevel &&  this.GetStar() < MAX_STAR;
  }


  /// <summary>
  /// Each base stat is (template base + (level - 1) × per-level increment) × (1 + strLevel ×
  /// STR_INCREASE), floored. Example: level 3, ac 10, acInc 2 gives 10 + 2 × 2 = 14 before the
  /// strengthening factor; at strLevel 0 the factor is 1, so ac is 14.
  /// </summary>
  public void CalBaseProperty()
  {
    HeroInfoData info = this.GetInfo();
    this.ac = Mathf.FloorToInt((1f + this.strLevel * Const.STR_INCREASE) * (info.ac + (this.level - 1) * info.acInc));
    this.hp = Mathf.FloorToInt((1f + this.strLevel * Const.STR_INCREASE) * (info.hp + (this.level - 1) * info.hpInc));
    this.ap = Mathf.FloorToInt((1f + this.strLevel * Const.STR_INCREASE) * (info.ap + (this.level - 1) * info.apInc));
    this.sp = Mathf.FloorToInt((1f + this.strLevel * Const.STR_INCREASE) * (info.sp + (this.level - 1) * info.spInc));
    this.sc = Mathf.FloorToInt((1f + this.strLevel * Const.STR_INCREASE) * (info.sc + (this.level - 1) * info.scInc));
    // Godship multipliers come from the player's godship level row times the hero template's own
    // godship factor; they must be set before CalEquipProperty runs.
    LevelInfoData levelInfoData = StaticData.Instance.LevelInfoDataDictionary[this.GetRoot().user.godshipLevel];
    this.acSpirit = (float) levelInfoData.acGodship * info.acGodship;
    this.apSpirit = (float) levelInfoData.apGodship * info.apGodship;
    this.hpSpirit = (float) levelInfoData.hpGodship * info.hpGodship;
    this.scSpirit = (float) levelInfoData.scGodship * info.scGodship;
    this.spSpirit = (float) levelInfoData.spGodship * info.spGodship;
    this.CalEquipProperty();
  }

  /// <summary>
  /// Resets the equipment totals to zero and re-sums every equipped item's stats times the matching
  /// godship multiplier. Example: one item with hp 100 and hpSpirit 1.5 gives hpEquip 150; with no
  /// equipment all five totals stay 0.
  /// </summary>
  public void CalEquipProperty()
  {
    this.hpEquip = 0.0f;
    this.apEquip = 0.0f;
    this.acEquip = 0.0f;
    this.spEquip = 0.0f;
    this.scEquip = 0.0f;
    using (List<UserEquipData>.Enumerator enumerator = this.GetEquips().GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        UserEquipData current = enumerator.Current;
        this.hpEquip += (float) current.hp * this.hpSpirit;
        this.apEquip += (float) current.ap * this.apSpirit;
        this.acEquip += (float) current.ac * this.acSpirit;
        this.spEquip += (float) current.sp * this.spSpirit;
        this.scEquip += (float) current.sc * this.scSpirit;
      }
    }
  }

  /// <summary>
  /// Adds experience, then lets CheckLevelup raise level and recompute stats. Returns whether a
  /// level-up happened.
  /// </summary>
  public bool AddExp(int v)
  {
    this.exp += v;
    bool flag = this.CheckLevelup();
    if (flag)
    {
      int maxLevel = this.GetInfo().maxLevel;
      // The achievement update receives the new level, which may still exceed maxLevel at this
      // point before the clamp below.
      AchievementManager.Instance.UpdateAchievement(AchieveSubType.HeroMaxLevel, new object[2]{ (object) this.level, (object) this.heroId });
      // On reaching max level: clamp level, set exp to exactly that level's requirement, recompute
      // stats, grant astral spirit by star, and flag the hero as newly maxed.
      if (this.level >= maxLevel)
      {
        this.level = maxLevel;
        this.exp = LevelInfoData.GetLevelNeedExp(maxLevel);
        this.CalBaseProperty();
        int achieveInfoStatus = AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero, this.heroId);
        Profile.Instance.ua.AddAstralspirit(this.GetAstralPrice());
        // The shared max counter rises only while the NewHero achievement status for this hero is
        // below 3.
        if (achieveInfoStatus < 3)
          ++Profile.Instance.newHeroMaxCount;
        this.isNewMax = true;
        // The level-up sound plays only outside a fight, when no FightMain instance exists.
        if ((UnityEngine.Object) FightMain.Instance == (UnityEngine.Object) null)
          AudioManager.instance.PlayClip("ui/Levelup");
      }
    }
    return flag;
  }

  /// <summary>
  /// Derives the level from total exp and applies it only when it is higher; at or above template
  /// maxLevel it changes nothing and returns false.
  /// </summary>
  public bool CheckLevelup()
  {
    if (this.level >= this.GetInfo().maxLevel)
      return false;
    int level = LevelInfoData.GetLevel(this.exp);
    if (level <= this.level)
      return false;
    this.level = level;
    this.CalBaseProperty();
    return true;
  }

  /// <summary>
  /// Resolves a slot number to equipment through the profile by stored id; slots outside 1 to 5
  /// return null.
  /// </summary>
  public UserEquipData GetEquip(int slot)
  {
    if (slot > 5 || slot < 1)
      return (UserEquipData) null;
    switch (slot)
    {
      case 1:
        return this.GetRoot().GetEquipById(this.slot_1, false);
      case 2:
        return this.GetRoot().GetEquipById(this.slot_2, false);
      case 3:
        return this.GetRoot().GetEquipById(this.slot_3, false);
      case 4:
        return this.GetRoot().GetEquipById(this.slot_4, false);
      case 5:
        return this.GetRoot().GetEquipById(this.slot_5, false);
      default:
        return (UserEquipData) null;
    }
  }

  /// <summary>
  /// Collects resolved equipment in slot order; empty or unresolved slots are left out, so the list
  /// may have fewer than 5 entries.
  /// </summary>
  public List<UserEquipData> GetEquips()
  {
    List<UserEquipData> list = new List<UserEquipData>();
    for (int slot = 1; slot <= 5; ++slot)
    {
      UserEquipData equip = this.GetEquip(slot);
      if (equip != null)
        list.Add(equip);
    }
    return list;
  }

  /// <summary>
  /// Resolves a skill slot number 1 to 8 to the profile's skill object; any other number returns
  /// null.
  /// </summary>
  public UserSkillData GetPassiveSkill(int skillSlot)
  {
    if (skillSlot > 8 || skillSlot < 1)
      return (UserSkillData) null;
    switch (skillSlot)
    {
      case 1:
        return this.GetRoot().GetSkillById(this.pSkillId_1, false);
      case 2:
        return this.GetRoot().GetSkillById(this.pSkillId_2, false);
      case 3:
        return this.GetRoot().GetSkillById(this.pSkillId_3, false);
      case 4:
        return this.GetRoot().GetSkillById(this.pSkillId_4, false);
      case 5:
        return this.GetRoot().GetSkillById(this.pSkillId_5, false);
      case 6:
        return this.GetRoot().GetSkillById(this.pSkillId_6, false);
      case 7:
        return this.GetRoot().GetSkillById(this.pSkillId_7, false);
      case 8:
        return this.GetRoot().GetSkillById(this.pSkillId_8, false);
      default:
        return (UserSkillData) null;
    }
  }

  /// <summary>
  /// Keeps a skill unless a non-aura buff with an effect type from AP to HP_PERCENT is found before
  /// any aura buff. A skill with no buffs keeps flag1 true and is kept; reaching an aura buff stops
  /// the scan and keeps the skill.
  /// </summary>
  public List<UserSkillData> GetParameterSkills()
  {
    List<UserSkillData> list = new List<UserSkillData>();
    for (int skillSlot = 1; skillSlot <= 8; ++skillSlot)
    {
      UserSkillData passiveSkill = this.GetPassiveSkill(skillSlot);
      if (passiveSkill != null)
      {
        bool flag1 = true;
        bool flag2 = false;
        using (List<BuffInfoData>.Enumerator enumerator = passiveSkill.GetInfo().GetAllBuffs().GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            BuffInfoData current = enumerator.Current;
            flag1 = current.IsAura();
            if (flag1)
              break;
            using (List<BuffEffectInfoData>.Enumerator enumerator2 = current.GetEffects().GetEnumerator())
            {
              while (enumerator2.MoveNext())
              {
                if (enumerator2.Current.GetEffectType() >= ConstEnum.BUFFEFFECTTYPE.AP && enumerator2.Current.GetEffectType() <= ConstEnum.BUFFEFFECTTYPE.HP_PERCENT)
                {
                  flag2 = true;
                  break;
                }
              }
            }
            if (flag2)
              break;
          }
        }
        if (flag1 || !flag1 && !flag2)
          list.Add(passiveSkill);
      }
    }
    return list;
  }

  /// <summary>
  /// Returns the passive skills that GetParameterSkills left out, by removing each kept skill
  /// object from the full list.
  /// </summary>
  public List<UserSkillData> GetAddPropertySkills()
  {
    List<UserSkillData> passiveSkills = this.GetPassiveSkills();
    using (List<UserSkillData>.Enumerator enumerator = this.GetParameterSkills().GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        UserSkillData current = enumerator.Current;
        passiveSkills.Remove(current);
      }
    }
    return passiveSkills;
  }

  /// <summary>
  /// Flattens all buffs of the skills from GetAddPropertySkills into one list.
  /// </summary>
  public List<BuffInfoData> GetAddPropertySkillBuffs()
  {
    List<BuffInfoData> list = new List<BuffInfoData>();
    using (List<UserSkillData>.Enumerator enumerator = this.GetAddPropertySkills().GetEnumerator())
    {
      while (enumerator.MoveNext())
        list.AddRange((IEnumerable<BuffInfoData>) enumerator.Current.GetInfo().GetAllBuffs());
    }
    return list;
  }

  /// <summary>
  /// Resolved passive skills in slot order, skipping empty slots.
  /// </summary>
  public List<UserSkillData> GetPassiveSkills()
  {
    List<UserSkillData> list = new List<UserSkillData>();
    for (int skillSlot = 1; skillSlot <= 8; ++skillSlot)
    {
      UserSkillData passiveSkill = this.GetPassiveSkill(skillSlot);
      if (passiveSkill != null)
        list.Add(passiveSkill);
    }
    return list;
  }

  /// <summary>
  /// Picks passive skills whose job differs from the given hero template's job; a skill job of 0
  /// counts as matching any hero.
  /// </summary>
  public List<UserSkillData> GetUnMatchJobSkills(int heroid)
  {
    List<UserSkillData> passiveSkills = this.GetPassiveSkills();
    List<UserSkillData> list = new List<UserSkillData>();
    HeroInfoData heroInfoData = StaticData.Instance.HeroInfoDataDictionary[heroid];
    using (List<UserSkillData>.Enumerator enumerator = passiveSkills.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        UserSkillData current = enumerator.Current;
        if (current.GetInfo().job != heroInfoData.job && current.GetInfo().job != 0)
          list.Add(current);
      }
    }
    return list;
  }

  /// <summary>
  /// The target slot comes from the equipment's template. The slot is cleared first, then the item
  /// is detached from any previous host, so one item sits in one slot of one hero. If the item was
  /// already in this slot, the first take-off resets its heroId to 0 and the host step is skipped.
  /// </summary>
  public void SetEquipment(UserEquipData equip)
  {
    if (equip == null)
      return;
    int slot = equip.GetInfo().slot;
    this.TakeOffEquipment(slot);
    if (equip.heroId != 0)
      equip.GetHost().TakeOffEquipment(slot);
    equip.heroId = this.id;
    switch (slot)
    {
      case 1:
        this.slot_1 = equip.id;
        break;
      case 2:
        this.slot_2 = equip.id;
        break;
      case 3:
        this.slot_3 = equip.id;
        break;
      case 4:
        this.slot_4 = equip.id;
        break;
      case 5:
        this.slot_5 = equip.id;
        break;
    }
    // Stats are recomputed once more after the new id is written, since the take-off calls ran
    // before it.
    this.CalBaseProperty();
  }

  public bool IsLeader(UserFormationData formation)
  {
    return formation.GetLeader() == this;
  }

  /// <summary>
  /// Fills slots 1 upward from the list in order, up to 8 entries; slots beyond the list length
  /// keep their current skills.
  /// </summary>
  public void SetSkills(List<UserSkillData> skills)
  {
    int max = Mathf.Min(8, skills.Count);
    for (int index = 0; index < max; ++index)
      this.SetSkill(index + 1, skills[index]);
  }

  /// <summary>
  /// Clears whatever skill sits in the target slot, detaches the new skill from its previous host,
  /// then writes its id; a null skill changes nothing.
  /// </summary>
  public void SetSkill(int skillslot, UserSkillData skill)
  {
    if (skill == null)
      return;
    this.TakeOffSkill(this.GetPassiveSkill(skillslot));
    if (skill.heroId != 0)
      skill.GetHost().TakeOffSkill(skill);
    skill.heroId = this.id;
    switch (skillslot)
    {
      case 1:
        this.pSkillId_1 = skill.id;
        break;
      case 2:
        this.pSkillId_2 = skill.id;
        break;
      case 3:
        this.pSkillId_3 = skill.id;
        break;
      case 4:
        this.pSkillId_4 = skill.id;
        break;
      case 5:
        this.pSkillId_5 = skill.id;
        break;
      case 6:
        this.pSkillId_6 = skill.id;
        break;
      case 7:
        this.pSkillId_7 = skill.id;
        break;
      case 8:
        this.pSkillId_8 = skill.id;
        break;
    }
    this.CalBaseProperty();
  }

  /// <summary>
  /// Frees the item by resetting its heroId to 0, clears the slot id and recomputes stats; slot
  /// numbers outside 1 to 5 are ignored.
  /// </summary>
  public void TakeOffEquipment(int slot)
  {
    if (slot > 5 || slot < 1)
      return;
    if (this.GetEquip(slot) != null)
      this.GetEquip(slot).heroId = 0;
    switch (slot)
    {
      case 1:
        this.slot_1 = 0;
        break;
      case 2:
        this.slot_2 = 0;
        break;
      case 3:
        this.slot_3 = 0;
        break;
      case 4:
        this.slot_4 = 0;
        break;
      case 5:
        this.slot_5 = 0;
        break;
    }
    this.CalBaseProperty();
  }

  public void TakeOffAllEquip()
  {
    for (int slot = 1; slot < 6; ++slot)
      this.TakeOffEquipment(slot);
  }

  /// <summary>
  /// Counts non-zero slot ids without resolving them, so it can differ from GetEquips().Count when
  /// an id finds no item.
  /// </summary>
  public int GetEquipCount()
  {
    int num = 0;
    int[] numArray = new int[5]
    {
      this.slot_1,
      this.slot_2,
      this.slot_3,
      this.slot_4,
      this.slot_5
    };
    for (int index = 0; index < 5; ++index)
    {
      if (numArray[index] != 0)
        ++num;
    }
    return num;
  }

  public int GetSkillCount()
  {
    int num = 0;
    int[] numArray = new int[8]
    {
      this.pSkillId_1,
      this.pSkillId_2,
      this.pSkillId_3,
      this.pSkillId_4,
      this.pSkillId_5,
      this.pSkillId_6,
      this.pSkillId_7,
      this.pSkillId_8
    };
    for (int index = 0; index < 8; ++index)
    {
      if (numArray[index] != 0)
        ++num;
    }
    return num;
  }

  /// <summary>
  /// Finds the skill's slot by reference comparison, scanning 1 to 8; when no slot matches the scan
  /// stops at 9 and no slot id is cleared.
  /// </summary>
  public void TakeOffSkill(UserSkillData skill)
  {
    if (skill == null)
      return;
    int skillSlot = 1;
    while (skillSlot < 9 && this.GetPassiveSkill(skillSlot) != skill)
      ++skillSlot;
    switch (skillSlot)
    {
      case 1:
        this.pSkillId_1 = 0;
        break;
      case 2:
        this.pSkillId_2 = 0;
        break;
      case 3:
        this.pSkillId_3 = 0;
        break;
      case 4:
        this.pSkillId_4 = 0;
        break;
      case 5:
        this.pSkillId_5 = 0;
        break;
      case 6:
        this.pSkillId_6 = 0;
        break;
      case 7:
        this.pSkillId_7 = 0;
        break;
      case 8:
        this.pSkillId_8 = 0;
        break;
    }
    skill.heroId = 0;
    this.CalBaseProperty();
  }

  /// <summary>
  /// Each slot is looked up and removed in turn; empty slots pass null, which TakeOffSkill ignores.
  /// </summary>
  public void TakeOffAllSkill()
  {
    for (int skillSlot = 1; skillSlot < 9; ++skillSlot)
      this.TakeOffSkill(this.GetPassiveSkill(skillSlot));
  }

  /// <summary>
  /// Returns the first 1-based slot whose skill shares the given skill's group and outputs that
  /// skill; returns 0 with null when none match. The given skill itself can match if it is
  /// equipped.
  /// </summary>
  public int IsSameTypeSkillWithHero(UserSkillData skill, out UserSkillData curSkill)
  {
    UserSkillData passiveSkill = (UserSkillData) null;
    for (int index = 0; index < 8; ++index)
    {
      passiveSkill = this.GetPassiveSkill(index + 1);
      if (passiveSkill != null && skill.GetInfo().group == passiveSkill.GetInfo().group)
      {
        curSkill = passiveSkill;
        return index + 1;
      }
    }
    curSkill = (UserSkillData) null;
    return 0;
  }

  /// <summary>
  /// True only when the same skill object sits in one of the eight slots.
  /// </summary>
  public bool IsSkillWithHero(UserSkillData skill)
  {
    for (int index = 0; index < 8; ++index)
    {
      if (this.GetPassiveSkill(index + 1) != null && skill == this.GetPassiveSkill(index + 1))
        return true;
    }
    return false;
  }

  /// <summary>
  /// Compares template heroId rather than instance id, so another copy of the same hero also
  /// matches; returns position 1 to 3, or 0.
  /// </summary>
  public int PositionOfSameTypeHeroInFormation(UserFormationData formation)
  {
    if (formation.heroId_1 != 0 && this.heroId == this.GetRoot().GetHeroById(formation.heroId_1, false).heroId)
      return 1;
    if (formation.heroId_2 != 0 && this.heroId == this.GetRoot().GetHeroById(formation.heroId_2, false).heroId)
      return 2;
    return formation.heroId_3 != 0 && this.heroId == this.GetRoot().GetHeroById(formation.heroId_3, false).heroId ? 3 : 0;
  }

  /// <summary>
  /// Count 2 checks groupBuffs1; any other count checks groupBuffs2.
  /// </summary>
  public bool IsActive(HeroGroupInfoData v, int count = 2)
  {
    if (count == 2)
      return this.groupBuffs1.Contains(v);
    return this.groupBuffs2.Contains(v);
  }

  public bool IsActive(HeroRelationshipInfoData v)
  {
    return this.relationShipBuffs.Contains(v);
  }

  public List<HeroGroupInfoData> GetAllHeroGroups()
  {
    List<HeroGroupInfoData> list = new List<HeroGroupInfoData>();
    using (Dictionary<int, HeroGroupInfoData>.ValueCollection.Enumerator enumerator = StaticData.Instance.HeroGroupInfoDataDictionary.Values.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        HeroGroupInfoData current = enumerator.Current;
        if (current.heroId1 == this.heroId || current.heroId2 == this.heroId || current.heroId3 == this.heroId)
          list.Add(current);
      }
    }
    return list;
  }

  /// <summary>
  /// With isActive false, returns every relationship defined for this hero template. Otherwise an
  /// equipment relationship needs an equipped item whose equipId matches itemId, and any other
  /// relationship needs a passive skill whose baseId matches.
  /// </summary>
  public List<HeroRelationshipInfoData> GetHeroRelationships(bool isActive = true)
  {
    List<HeroRelationshipInfoData> list = new List<HeroRelationshipInfoData>();
    using (Dictionary<int, HeroRelationshipInfoData>.ValueCollection.Enumerator enumerator1 = StaticData.Instance.HeroRelationshipInfoDataDictionary.Values.GetEnumerator())
    {
      while (enumerator1.MoveNext())
      {
        HeroRelationshipInfoData current = enumerator1.Current;
        if (current.heroId == this.heroId)
        {
          if (!isActive)
          {
            list.Add(current);
          }
          else
          {
            if (current.IsEquip())
            {
              using (List<UserEquipData>.Enumerator enumerator2 = this.GetEquips().GetEnumerator())
              {
                while (enumerator2.MoveNext())
                {
                  if (enumerator2.Current.equipId == current.itemId)
                  {
                    list.Add(current);
                    break;
                  }
                }
                // Equipment relationships skip the skill check below whether or not a match was
                // found.
                continue;
              }
            }
            using (List<UserSkillData>.Enumerator enumerator2 = this.GetPassiveSkills().GetEnumerator())
            {
              while (enumerator2.MoveNext())
              {
                if (enumerator2.Current.GetInfo().baseId == current.itemId)
                {
                  list.Add(current);
                  break;
                }
              }
            }
          }
        }
      }
    }
    return list;
  }

  /// <summary>
  /// Builds buffs for this hero on its own: team and group lists are emptied, relationships come
  /// from its own gear and skills, and each active relationship adds one buff to friendBuffs. Fight
  /// power is recomputed after the lists are rebuilt.
  /// </summary>
  public void CaluFriendBuffsAlone()
  {
    this.teamBuffs.Clear();
    this.groupBuffs1.Clear();
    this.groupBuffs2.Clear();
    this.relationShipBuffs = this.GetHeroRelationships(true);
    this.friendBuffs.Clear();
    using (List<HeroRelationshipInfoData>.Enumerator enumerator = this.relationShipBuffs.GetEnumerator())
    {
      while (enumerator.MoveNext())
        this.friendBuffs.Add(enumerator.Current.GetBuff());
    }
    this.CaluFightPower();
  }

  /// <summary>
  /// The buff key is extraBuff + 1; for example extraBuff 0 reads buff 1.
  /// </summary>
  public BuffInfoData GetPVPBuff()
  {
    return StaticData.Instance.BuffInfoDataDictionary[this.extraBuff + 1];
  }

  /// <summary>
  /// Collects the static buffs of every equipped passive skill.
  /// </summary>
  public List<BuffInfoData> GetSkillBuff()
  {
    List<BuffInfoData> list = new List<BuffInfoData>();
    using (List<UserSkillData>.Enumerator enumerator = this.GetPassiveSkills().GetEnumerator())
    {
      while (enumerator.MoveNext())
        list.AddRange((IEnumerable<BuffInfoData>) enumerator.Current.GetInfo().GetAllStaticBuffs());
    }
    return list;
  }

  /// <summary>
  /// Uses this hero's first group, recomputes the formation's buffs, then returns 2 if that group
  /// is in groupBuffs2, 1 if in groupBuffs1, else 0.
  /// </summary>
  public int GetActiveGroupCount(UserFormationData formation)
  {
    List<HeroGroupInfoData> allHeroGroups = this.GetAllHeroGroups();
    HeroGroupInfoData v = allHeroGroups[0];
    formation.CaluFriendBuffs();
    if (this.IsActive(v, 3))
      return 2;
    return !this.IsActive(v, 2) ? 0 : 1;
  }

  /// <summary>
  /// Cost key is star + 40; for example star 3 reads cost entry 43.
  /// </summary>
  public int GetAstralPrice()
  {
    return StaticData.Instance.CostInfoDataDictionary[this.GetStar() + 41 - 1].costNum;
  }

  /// <summary>
  /// Cost key is star + 20, plus 10 more at max level. Example: star 3 below max reads entry 23, at
  /// max entry 33. GetPriceNum uses the same key.
  /// </summary>
  public int GetPriceType()
  {
    return StaticData.Instance.CostInfoDataDictionary[this.GetStar() + (this.level == this.GetInfo().maxLevel ? 10 : 0) + 21 - 1].costType;
  }

  public int GetPriceNum()
  {
    return StaticData.Instance.CostInfoDataDictionary[this.GetStar() + (this.level == this.GetInfo().maxLevel ? 10 : 0) + 21 - 1].costNum;
  }

  /// <summary>
  /// Maps property codes 1 to 5 to ap, ac, sp, sc and hp; other codes give 0. Only base stats are
  /// returned, without godship or equipment parts.
  /// </summary>
  public int GetBaseProperty(int property)
  {
    switch (property)
    {
      case 1:
        return this.ap;
      case 2:
        return this.ac;
      case 3:
        return this.sp;
      case 4:
        return this.sc;
      case 5:
        return this.hp;
      default:
        return 0;
    }
  }

  public int GetFightPower()
  {
    return this.fightPower;
  }

  /// <summary>
  /// Stores the computed value in fightPower as well as returning it.
  /// </summary>
  public int CaluFightPower()
  {
    return this.fightPower = BattleNumUtil.GetFightPower(this);
  }

  public int CalProperty(int property)
  {
    return BattleNumUtil.GetProperty(this, property);
  }

  /// <summary>
  /// The guard keeps the shared counter from dropping more than once for the same hero.
  /// </summary>
  public void ClearNewTag()
  {
    if (!this.isNew)
      return;
    this.isNew = false;
    --Profile.Instance.newHeroCount;
  }

  public void ClearNewMaxTag()
  {
    if (!this.isNewMax)
      return;
    this.isNewMax = false;
    --Profile.Instance.newHeroMaxCount;
  }

  /// <summary>
  /// Joins the five slot ids with underscores, using 0 for empty slots; for example "12_0_0_7_0".
  /// </summary>
  public string ComposeChangeEquipRequest()
  {
    return this.slot_1.ToString() + "_" + (object) this.slot_2 + "_" + (object) this.slot_3 + "_" + (object) this.slot_4 + "_" + (object) this.slot_5;
  }

  /// <summary>
  /// Joins the eight skill slot ids the same way, 0 meaning an empty slot.
  /// </summary>
  public string ComposeChangeSkillRequest()
  {
    return this.pSkillId_1.ToString() + "_" + (object) this.pSkillId_2 + "_" + (object) this.pSkillId_3 + "_" + (object) this.pSkillId_4 + "_" + (object) this.pSkillId_5 + "_" + (object) this.pSkillId_6 + "_" + (object) this.pSkillId_7 + "_" + (object) this.pSkillId_8;
  }
}
