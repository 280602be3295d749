/*
 * Adds runtime lookups to a skill table row. The effects come from the static effect table,
 * matched by skill id and sorted by id; the records come from the skill's movie. Both lists are
 * built lazily and cached. An effect's index in the sorted list is the hurt id that CheckHurtId
 * and GetEffect use. The step properties scan the records for hurt and FINISH entries and cache
 * the index they find. The damage methods combine three things into a final number: the record's
 * effect, the duration up to the first FINISH, and that effect's hurt count.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class SkillInfoData : SkillInfoDataBase, IPackageData
{
#region 缓存字段

	/// <summary>
	/// Cache behind effects. Once built it is kept, because ClearCache resets only mRecords.
	/// </summary>
	private List<FightSkillEffectData> mEffects;
	/// <summary>
	/// Cache behind records. It stays null when movie is empty, so the lookup runs again on every
	/// read.
	/// </summary>
	private List<FightSkillRecordData> mRecords;

	public bool CheckAsset()
	{
		// GetAssets and CheckHurtId loop over records directly, so they need this to be true.
		return records != null;
	}
#endregion

#region 扩展方法

	public SkillInfoData CreateMovieClone(string movie)
	{
		var skill = Data.CreateObject<SkillInfoData>(this);
		skill.movie = movie;
		
		// Drops any cached record list, so records is looked up again from the new movie.
		skill.ClearCache();
		
		return skill;
	}
	
	public int GetNumber()
	{
		return 0;
	}

	public string GetName()
	{
		return name;
	}

	public string GetIcon()
	{
		return icon;
	}

	public int GetStar()
	{
		return star;
	}

	public string GetDesc()
	{
		return desc;
	}

	public int GetStrength()
	{
		return 0;
	}

	public SkillType GetSkillType()
	{
		return (SkillType)type;
	}

	public HurtType GetHurtType()
	{
		FightSkillEffectData effectDate = effect;
		if (effectDate == null)
			return HurtType.NORMAL;
		SkillAttackEffectInfoData d = effectDate.GetAttack();
		if (d == null)
			return HurtType.NORMAL;
		return d.GetHurtType();
	}

	public bool IsMutiSector()
	{
		// Zero effects skip this test and the loop, so the method returns true. Two sector effects
		// at angles 30 and 60 return true; angles 30 and 30 return false.
		if (effects.Count == 1)
			return false;

		// NaN compares unequal to every value, so the first effect never fails the angle test.
		float angle = float.NaN;

		foreach (var e in effects)
		{
			SkillRangeInfoData range = e.GetAttackRange();
			if (range == null || range.GetHurtShape() != HurtShape.SECTOR || range.hurtAngle == angle)
			{
				return false;
			}
			angle = range.hurtAngle;
		}

		return true;
	}

	public string GetSkillDescribe()
	{
		string describe = string.Empty;
		List<FightSkillEffectData> effs = effects;
		FightSkillEffectData drama = effect;
		// With no effects there is nothing to describe, so the result is null. The result is also
		// null when a bulletHitType 1 attack has no range.
		if (effs.Count == 0)
			return null;
		SkillAttackEffectInfoData ad = drama.GetAttack();
		for(int i = 0; i < effs.Count; i++)
		{
			ad = effs[i].GetAttack();
			if (ad == null)
				continue;
			if (i > 0)
			{
				describe += Localization.Get("skillPackage_tip9");
			}
            // A multiplier of 1.25 shows as 125%. FloorToInt drops fractions, so 1.257 also shows
            // 125.
            int damagemuti = Mathf.FloorToInt(ad.damageMuti * 100);
			SkillRangeInfoData range = ad.GetRange();
			SkillRangeInfoData br;
			int a;
			if (ad.bulletHitType == 1)
			{
				if (range == null)
					return null;
				// TYPE_3 skills pick the target text by shape: POINT gives 0, CIRCLE gives 2, any
				// other shape gives 1. Other skill types put the start text only on the first
				// part.
				describe += (base.type == SkillInfoDataBase.TYPE_3 ? Localization.Get("skillPackage_tipMusouTarget" + (range.GetHurtShape() == HurtShape.POINT ? 0 : range.GetHurtShape() == HurtShape.CIRCLE ? 2 : 1 )) : (i == 0 ? Localization.Get("skillPackage_tip0") : string.Empty) ) + "[ffff00]" + damagemuti.ToString() + "%[-]" + (base.type == SkillInfoDataBase.TYPE_3 ? Localization.Get("skillPackage_tipMusou" + ad.element) : Localization.Get("skillPackage_tip" + (int)range.GetHurtShape()));
			}
			else if (ad.bulletHitType == 4)
			{
				describe += (i == 0 ? Localization.Get("skillPackage_tip0") : string.Empty) + "[ffff00]" + damagemuti.ToString() + "%[-]" + Localization.Get("skillPackage_tip6");
			}
			else
			{
				br = ad.GetBulletRange();
				if (br != null && br.maxNum > 1)
				{
					describe += (i == 0 ? Localization.Get("skillPackage_tip0") : string.Empty) + "[ffff00]" + damagemuti.ToString() + "%[-]" + Localization.Get("skillPackage_tip3");
				}
				else
				{
					describe += (i == 0 ? Localization.Get("skillPackage_tip0") : string.Empty) + "[ffff00]" + damagemuti.ToString() + "%[-]" + Localization.Get("skillPackage_tip2");
				}
			}
			// The buff target is read before the jump below. In a multi-sector skill, the buff
			// text of the last effect is printed with the first effect's target.
			a = ad.buffTarget;
			if (i == 0 && IsMutiSector())
			{
				// A multi-sector skill is described once. Jumping to the last index ends the loop
				// after this pass, and the buff or repel text is taken from the last effect.
				i = effs.Count-1;
				ad = effs[i].GetAttack();
			}
			// Buff or repel text is added only once, after the last effect. If that effect has no
			// attack, it was skipped and no suffix is added.
			if (i == effs.Count - 1)
			{
				if (ad.repelId == 0)
				{
					describe += (ad.GetBuff() == null ? string.Empty : ("," + Localization.Get("attackTip1")  + ad.GetBuff().ToString(1, a, ",")));
				}
				else
				{
					describe += (ad.GetRepel() == null ? string.Empty : ("," +  Localization.Get("attackTip1") + ad.GetRepel().ToString()));
				}
			}
		}
		return describe;
	}
#endregion

	public FightSkillEffectData effect
	{
		get
		{
			List<FightSkillEffectData> effs = effects;
			return effs != null && effs.Count > 0 ? effs[0]  : null;
		}
	}
	
	public List<FightSkillEffectData> effects
	{
		get
		{
			if (mEffects != (List<FightSkillEffectData>)null)
			{
				return mEffects;
			}
			
			mEffects = new List<FightSkillEffectData>();

			List<FightSkillEffectData> list = new List<FightSkillEffectData>();
			// Scans the whole effect table on the first read only. The id sort makes the index
			// order stable.
			foreach(FightSkillEffectData data in StaticData.Instance.SkillEffectInfoDataDictionary.Values)
                if (data.skillId == id)
					list.Add(data);
			list.Sort(SortById);
			mEffects = list;
			return list;
		}
	}

	private int SortById(FightSkillEffectData v1, FightSkillEffectData v2)
	{
		return v1.id.CompareTo(v2.id);
	}
	
	public List<FightSkillRecordData> records
	{
		get
		{
			if (mRecords != (List<FightSkillRecordData>)null)
			{
				return mRecords;
			}
			
			mRecords = string.IsNullOrEmpty(movie) ? null : FightSkillRecordData.GetRecordsByMovie(movie);
			
			return mRecords;
		}
	}

	public List<string> GetAssets()
	{
		List<string> assets = new List<string>();
		// Record assets come first, then effect assets. Duplicates are kept.
		foreach(var r in records)
		{
			assets.AddRange(r.getAssets());
		}
		foreach(var e in effects)
		{
			assets.AddRange(e.getAssets());
		}
		return assets;
	}

	public void CheckHurtId()
	{
		List<int> ids = new List<int>();
		// A SPRINT record counts as triggering hurt id 0.
		foreach (var r in records)
		{
			if (r.type == SkillRecordType.HURT)
			{
				if (!ids.Contains(r.skillEffectId))
					ids.Add(r.skillEffectId);
			}
			else if (r.type == SkillRecordType.SPRINT)
			{
				if (!ids.Contains(0))
					ids.Add(0);
			}
		}

		for(int i = 0; i < effects.Count; i++)
		{
			// With 3 effects and HURT records for ids 0 and 2, only hurt id 1 is reported.
			if (!ids.Contains(i))
				PopUpUI.Show(name + "技能HurtId" + i + "没有触发！");
		}
	}

	public void ClearCache()
	{
		mRecords = null;
	}

	public FightSkillRecordData GetRecord(int step)
	{
		// A step past the end gives null. A negative step makes the list indexer throw.
		return step < records.Count ? records[step] : null;
	}

	/// <summary>
	/// -1 means not yet found. A skill with no hurt record is scanned again on every read.
	/// </summary>
	private int mFirstAttackStep = -1;
	public int firstAttackStep {
		get {
			if (mFirstAttackStep != -1)
			{
				return mFirstAttackStep;
			}
			for(int i = 0; i < records.Count; i++)
			{
				FightSkillRecordData r = records[i];
				if (r.IsHurt())
				{
					mFirstAttackStep = i;
					break;
				}
			}
			if (mFirstAttackStep == -1)
			{
				Debug.Log("No Hurt Commend!");
			}
			return mFirstAttackStep;
		}
	}

	/// <summary>
	/// Holds the last hurt record before the first FINISH. Hurt records after FINISH are ignored.
	/// </summary>
	private int mLastAttackStep = -1;
	public int lastAttackStep {
		get {
			if (mLastAttackStep != -1)
			{
				return mLastAttackStep;
			}
			for(int i = 0; i < records.Count; i++)
			{
				FightSkillRecordData r = records[i];
				if (r.IsHurt())
				{
					mLastAttackStep = i;
				} 
				else if (r.type == SkillRecordType.FINISH)
					break;
			}
			if (mLastAttackStep == -1)
			{
				Debug.Log("No Hurt Commend!");
			}
			return mLastAttackStep;
		}
	}

	/// <summary>
	/// Unlike lastAttackStep, this scans all records, including hurt records after FINISH.
	/// </summary>
	private int mLastBulletAttackStep = -1;
	public int lastBulletAttackStep
	{
		get
		{
			if (mLastBulletAttackStep != -1)
			{
				return mLastBulletAttackStep;
			}
			for(int i = 0; i < records.Count; i++)
			{
				FightSkillRecordData r = records[i];
				if (r.IsHurt())
				{
					mLastBulletAttackStep = i;
				}
			}
			if (mLastBulletAttackStep == -1)
			{
				Debug.Log("No Hurt Commend!");
			}
			return mLastBulletAttackStep;
		}
	}

	public bool HasBullet()
	{
		for(int i = 0; i < records.Count; i++)
		{
			FightSkillRecordData r = records[i];
			if (r.type == SkillRecordType.BULLET)
			{
				return true;
			}
		}
		return false;
	}

	private int mFirstEndStep = -1;
	public int firstEndStep {
		get {
			if (mFirstEndStep != -1)
			{
				return mFirstEndStep;
			}
			for(int i = 0; i < records.Count; i++)
			{
				FightSkillRecordData r = records[i];
				if (r.type == SkillRecordType.FINISH)
				{
					mFirstEndStep = i;
					return mFirstEndStep;
				}
			}
			Debug.Log("No Finish Commend!");
			// The -1 result is not cached, so the next read scans again.
			return -1;
		}
	}

	private int mLastEndStep = -1;
	public int lastEndStep {
		get {
			if (mLastEndStep != -1)
			{
				return mLastEndStep;
			}
			for(int i = records.Count - 1; i >= 0; i--)
			{
				FightSkillRecordData r = records[i];
				if (r.type == SkillRecordType.FINISH)
				{
					mLastEndStep = i;
					return mLastEndStep;
				}
			}
			Debug.Log("No Finish Commend!");
			return -1;
		}
	}

	public bool CheckSkillFirstRange(FightHero self, FightHero target, float offest = 0f)
	{
		// needDistance 2, offest 0.5 and scale 1.2 allow a distance of up to 3.0.
		return self.GetDistance(target, true, true) <= (needDistance + offest) * self.GetScale();
	}

	public FightSkillEffectData GetEffect(int effectId)
	{
		if (effectId >= effects.Count)
		{
			PopUpUI.Show(name + " HurtId" + effectId + "技能不存在！");
			return null;
		}
		// Negative ids give null without a popup.
		return effectId >= 0 ? effects[effectId] : null;
	}

	public float GetAttackDamage(FightSkillRecordData record, FightGroup group, FightHero enemy)
	{
		float damage = 0;
		float damageS = 0;
		if (group.children.Count > 0)
		{
			foreach (var h in group.children)
			{
				damage += h.data.damage;
				damageS += h.data.damageS;
			}
			// The sum is divided by 3 whatever the child count: two children of 300 give 200. An
			// empty group gives 0.
			damage /= 3;
			damageS /= 3;
		}
		return GetAttackDamage(record, damage, damageS, enemy);
	}

	public float GetAttackDamage(FightSkillRecordData record, FightHero hero, FightHero enemy)
	{
		if (hero.data.isWorldBoss)
		{
			int count = hero.skillCount;
			// With count 2: 10000 - 10000 + 3000 = 3000, minus both defences and clamped to at
			// least 1, plus 0.2 × maxHealth. From count 10 on, the health term is 2 × maxHealth.
			return Mathf.Max(1, 2500 * count * count - 5000 * count + 3000 - enemy.data.defend - enemy.data.defendS) + enemy.data.maxHealth * (count < 10 ? count * 0.1f : 2);
		}
		return GetAttackDamage(record, hero.data.damage, hero.data.damageS, enemy);
	}

	public float GetAttackMuit(FightSkillRecordData record, bool divNum = true)
	{
		return GetAttackMuit(record.GetEffect(this), divNum);
	}

	public float GetAttackMuit(FightSkillEffectData effect, bool divNum = true)
	{
		// Scales by duration over standard time: 4 s over a standardTime of 2 gives 2, and 4 hurts
		// then give 0.5 per hit.
		float m = effect.standardTime > 0 ? GetDurTime(true) / effect.standardTime : 1;
		if (divNum)
		{
			int hurtNum = GetRecordHurtNum(effect);
			return m / hurtNum;
		}
		else
		{
			return m;
		}
	}

	public float GetAttackDamage(FightSkillRecordData record, float damage, float damageS, FightHero enemy)
	{
		var effect = record.GetEffect(this);
		var m = GetAttackMuit(effect);
		var attack = effect.GetAttack();
		if (attack.GetHurtType() == HurtType.NORMAL)
		{
			// Damage 1000, defend 400, damageMuti 1.5 and damagePlus 100 give (600 × 1.5 + 100) =
			// 1000. That is varied by ±5% and multiplied by m. The 5% floor keeps high defence
			// from zeroing the base. HurtType NORMAL uses damage and defend; any other type uses
			// damageS and defendS.
			return Mathf.Max(1f, (Mathf.Max(damage - enemy.data.defend, 0.05f * damage) * attack.damageMuti + attack.damagePlus) * UnityEngine.Random.Range(0.95f, 1.05f) * m);
		}
		return Mathf.Max(1f, (Mathf.Max(damageS - enemy.data.defendS, 0.05f * damageS) * attack.damageMuti + attack.damagePlus) * UnityEngine.Random.Range(0.95f, 1.05f) * m);
	}

	public float GetDurTime(bool includeCoolTime)
	{
		// Needs a FINISH record. If firstEndStep is -1, the indexer throws.
		float durTime = records[firstEndStep].startTime;
		// NORMAL skills with a cooldown use coolTime instead of their animation length.
		if (includeCoolTime && GetSkillType() == SkillType.NORMAL && coolTime > 0)
			return coolTime;
		return durTime;
	}
	
	public int GetRecordHurtNum(FightSkillEffectData effect)
	{
		if (effect == null)
			return 1;
		int finishHurtNum = 0;
		int benmingHurtNum = 0;
		int bulletNum = 0;
		var flag = false;
		// Hurts before the first FINISH are counted directly. Hurts after it are counted as
		// repeats, and every BULLET record fires that many. For example, 2 hurts before FINISH, 3
		// bullets and 1 hurt after give 2 + 3 × 1 = 5.
		foreach(var r in records)
		{
			if (r.type == SkillRecordType.BULLET)
			{
				bulletNum++;
			}
			else if (r.type == SkillRecordType.HURT || r.type == SkillRecordType.SPRINT)
			{
				if (r.GetEffect(this) == effect)
				{
					if (flag)
					{
						benmingHurtNum++;
					}
					else
					{
						finishHurtNum++;
					}
				}
			}
			else if (r.type == SkillRecordType.FINISH)
			{
				flag = true;
			}
		}
		if (benmingHurtNum == 0) benmingHurtNum = 1;
		finishHurtNum += bulletNum * benmingHurtNum;
		// Never returns 0, so dividing by it in GetAttackMuit is always defined.
		if (finishHurtNum == 0) finishHurtNum = 1;
		return finishHurtNum;
	}

	public SkillBuffEffectInfoData GetSkillBuff()
	{
		return effect.GetSkillBuff();
	}

	public int GetAttackElement()
	{
		List<FightSkillEffectData> effs = effects;
		foreach(var eff in effs)
		{
			int ele = eff.GetAttackElement();
			// -1 marks an effect with no element. If no effect has one, the result is 0.
			if (ele != -1)
				return ele;
		}
		return 0;
	}

	public SkillInfoData GetNextSection()
	{
		// An id of 0 means there is no next section. A missing id makes the dictionary indexer
		// throw.
		return nextSectionId == 0 ? null : StaticData.Instance.SkillInfoDataDictionary[nextSectionId];
	}

	public int GetID()
	{
		return id;
	}

	/// <summary>
	/// Same as GetAllBuffs, except aura buffs are left out.
	/// </summary>
	public List<BuffInfoData> GetAllStaticBuffs()
	{
		List<BuffInfoData> buffs = new List<BuffInfoData>();
		foreach(var effect in effects)
		{
			SkillBuffEffectInfoData skillBuff = effect.GetSkillBuff();
			if (skillBuff.GetCondition() == SkillBuffCondition.TO_MAP)
			{
				BuffInfoData buff = skillBuff.GetBuff();
				if (buff != null && !buff.IsAura())
				{
					buffs.Add(skillBuff.GetBuff());
				}
			}
		}
		return buffs;
	}

	public List<BuffInfoData> GetAllBuffs()
	{
		List<BuffInfoData> buffs = new List<BuffInfoData>();
		foreach(var effect in effects)
		{
			SkillBuffEffectInfoData skillBuff = effect.GetSkillBuff();
			if (skillBuff.GetCondition() == SkillBuffCondition.TO_MAP)
			{
				BuffInfoData buff = skillBuff.GetBuff();
				if (buff != null)
				{
					buffs.Add(skillBuff.GetBuff());
				}
			}
		}
		return buffs;
	}

	public FightSkillEffectData GetFirstMoveEffect()
	{
		foreach(var effect in effects)
		{
			SkillMoveEffectInfoData skillBuff = effect.GetMove();
			if (skillBuff != null)
			{
				return effect;
			}
		}
		return null;
	}

	public int musouActiveCount;
	
	public int GetStrLevelCount()
	{
		int id = this.baseId;
		int ret = 0;
		// Follows nextId from baseId until it reaches 0 and returns the level of the last row in
		// the chain. A baseId of 0 returns 0.
		while(id != 0)
		{
			SkillInfoData next = StaticData.Instance.SkillInfoDataDictionary[id];
			id = next.nextId;
			ret = next.level;
		}
		return ret;
	}

	public string baseMovie;

	public bool IsNew()
	{
		return false;
	}

	public Texture iconTexture;
    public int GetPrice()
    {
        // The cost row key is star + 10, so a 3-star skill reads cost row 13.
        int probablyMax = star + 11 - 1;
        return StaticData.Instance.CostInfoDataDictionary[probablyMax].costNum;
    }
}
