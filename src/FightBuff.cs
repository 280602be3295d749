/*
 * Runs one buff on a fight hero, from applying it to removing it. Start binds the buff to its
 * target and fires the instant effects. Unless the buff is direct, Start then adds it to the
 * hero's buff list, and it always spawns the buff's particles through CreateGameObject. Each
 * Update call deals damage-over-time ticks, spreads an aura to heroes in range and ends the buff
 * when its duration or tick count runs out. Destory takes back temporary health, strips the aura
 * from map heroes, and reverses visual changes through DestoryGameObject. All timing reads
 * FightMain.Instance.time.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightBuff {

	/// <summary>
	/// Set at the end of Destory, and checked at its start, so the teardown (temporary health
	/// removal, scale reversal) runs at most once.
	/// </summary>
	public bool isDestory;  
	//BUFF数据
	public BuffInfoData data;
	//上次触发时间
	public float lastEffectTime;
	//开始时间
	public float startTime;
	//施法者
	public FightHero caster;
	//技能
	public SkillInfoData skill;
	//技能效果
	public FightSkillEffectData skillEffect;
	//BUFF作用者
	public FightHero hero;
	//光环来源
	public FightBuff auraSource;
	//魔法特效列表
	public List<ParticleFollow> magics = new List<ParticleFollow>();
	//触发次数
	public int count;

	/// <summary>
	/// Only the data is stored here. Start and Update read caster, skill and skillEffect, so any of
	/// these an effect needs must be assigned before Start.
	/// </summary>
	public FightBuff(BuffInfoData data){
		this.data = data;
	}

	//获取当前已进行时间的百分比
	public float GetPercent(){
		// Elapsed fraction of the duration, clamped to 0..1. Example: startTime 10, dur 4, time 11
		// gives 0.25. Buffs without a time limit give 0.
		if(data.IsTimeLimit()){
			return Mathf.Max(0, Mathf.Min(1, (FightMain.Instance.time - startTime)/ data.dur));
		}
		return 0;
	}

	//是否显示图标
	public bool IsShowIcon(){
		// && binds tighter than ||, so the 0 < dur < 999 range only applies to the first term.
		// ADD_BOSS_ALL and DEC_HURT buffs and aura children show an icon whatever their duration.
		return data.dur>0 && data.dur < 999 || 
			data.buffEffect.GetEffectType() == BuffEffectType.ADD_BOSS_ALL || 
			data.buffEffect.GetEffectType() == BuffEffectType.DEC_HURT || 
			IsAuraChildren();
	}

	//更新
	public virtual void Update(){
		// Does nothing if the target, its actor or the fight instance is gone.
		if(hero == null || hero.actor == null || FightMain.Instance == null){
			return;
		}
		// Ticks every inv seconds, or every 0.5s when inv is 0. lastEffectTime moves on by one
		// interval rather than to now, so a late frame catches up one tick per call. Example: inv
		// 1, last 10, time 12.3 ticks and sets last to 11, and the next call ticks again.
		if(FightMain.Instance.time >= (lastEffectTime + (data.inv == 0 ? 0.5f : data.inv))){
			// The skill's attack element is used, falling back to the caster's element when it is
			// 0.
			int element = skill!=null?skill.GetAttackElement():0;
			if(element == 0 && caster != null)element = caster.data.element;
			lastEffectTime += data.inv == 0 ? 0.5f : data.inv;
			foreach(BuffEffectInfoData effect in data.GetEffects()){
				switch(effect.GetEffectType()){					
					case BuffEffectType.DOT:
						if(data.dur == 0){
							PopUpUI.Show("DOT BUFF持续时间不能为0！");
						} else {
							// The per-tick share is the effect value on max health times inv/dur,
							// floored, with a minimum of 1. Example: a value of 200, inv 1 and dur
							// 5 deal 40 per tick.
							hero.HurtDamageDeal(null, null, Mathf.FloorToInt(Mathf.Max(1, effect.GetValueAdd(hero.data.maxHealth, 1) * data.inv / data.dur)), HurtType.SKILL, false, element);
							hero.CheckDie(caster);
							// Counts damaging ticks, and the end check compares this with
							// data.count.
							count ++;
						}
						break;
					case BuffEffectType.DOT_DAMAGE:
						if(data.dur == 0){
							PopUpUI.Show("DOT BUFF持续时间不能为0！");
						} else{
							// The base is caster attack minus target defence. The normal pair is
							// used for NORMAL hurt type and the special pair otherwise, floored at
							// 0. Example: 120 - 50 = 70.
							float basePhysics = 0;
							if(skill.GetHurtType() == HurtType.NORMAL){
								basePhysics = caster.data.damage - hero.data.defend;						
							} else {
								basePhysics = caster.data.damageS - hero.data.defendS;	
							}
							basePhysics = Mathf.Max(0, basePhysics);
							hero.HurtDamageDeal(null, null, Mathf.FloorToInt(Mathf.Max(1, effect.GetValueAdd(basePhysics, 1) * data.inv / data.dur)), skill.GetHurtType(), false, element);
							hero.CheckDie(caster);
							count ++;
						}
						break;
				}
			}
		}
		//光环BUFF
		if(IsAuraSource()){
			// An aura source adds itself to each hero of the matching camp within hurtLength and
			// removes itself from those farther away, on every Update.
			foreach(FightHero other in FightMain.Instance.mapHeros){
				if(other.TestCamp(hero, data.GetHurtCamp())){
					if(other.GetDistance(hero, false, true) <= data.hurtLength){
						other.AddAuraBuff(this);
					} else if(other.GetDistance(hero, false, true) > data.hurtLength){
						other.RemoveAuraBuff(this);
					}
				}
			}
		}

		// A boss-wide buff ends at once, with no further checks, when its caster is missing or
		// dead.
		if(data.buffEffect.GetEffectType() == BuffEffectType.ADD_BOSS_ALL){
			if(caster == null || caster.isDie){
				Destory();
				return;
			}
		}

		//结束
		if(hero!=null && hero.actor != null){
			// A buff ends by time only when dur > 0, and by tick count only when data.count > 0. A
			// zero turns that limit off.
			if((FightMain.Instance.time >= (startTime + data.dur) && data.dur > 0) || (count >= data.count && data.count > 0)){
				Destory();
			}
		}
	}

	//创建游戏对象
	public void CreateGameObject(){

		// Visual side effects are skipped for world bosses and TREA heroes. Each scale or gray
		// change here is undone by DestoryGameObject under matching conditions.
		if(hero.actor == null)return;
        //特殊BUFF类型的处理
        foreach (BuffEffectInfoData effect in data.GetEffects())
        {
            switch (effect.GetEffectType())
            {
                case BuffEffectType.FEAR:
                case BuffEffectType.FREEZE:
                    if (hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && hero.actor != null)
                    {
                        hero.StopAll(true, false);
                        if (effect.subEffect == 2)
                        {
                            // A squash to a tenth of the height, which DestoryGameObject restores
                            // by multiplying by 10.
                            hero.actor.transform.localScale = new Vector3(hero.actor.transform.localScale.x, hero.actor.transform.localScale.y / 10f, hero.actor.transform.localScale.z);
                        }
                        else if (effect.subEffect == 3)
                        {
                            hero.SetGray(true);
                        }
                        if (hero.actor != null && !effect.IsPlayStun() && hero.type == HeroType.PLAYER)
                        {
                            hero.actor.StopAnim();
                        }
                    }
                    break;
                case BuffEffectType.ADD_AP:
                case BuffEffectType.ADD_AC:
                case BuffEffectType.ADD_SP:
                case BuffEffectType.ADD_SC:
                    if (hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && data.IsTimeLimit() && !IsAuraSource() && hero.actor != null)
                    {
                        // Enlarges the model by 1 + percent/2. Example: percent 0.4 gives ×1.2,
                        // divided back out on removal.
                        hero.actor.targetScale *= 1f + data.buffEffect.percent / 2f;
                    }
                    break;
                case BuffEffectType.DEC_HURT:
                    if (hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && hero.actor != null)
                    {
                        hero.actor.targetScale *= 1.25f;
                    }
                    break;
            }

            //魔法特效
            ParticleFollow particle = null;
            // A buff with a range and no aura source gets one range particle scaled to
            // hurtLength/8 (for example 16 → 2). Timed or aura buffs get body, top and bottom
            // particles instead.
            if (data.hurtLength > 0 && auraSource == null)
            {
                particle = ParticleObjMgr.Instance.CreateParticleFollow(effect.GetRangeAssetId(), true);
                if (particle != null)
                {
                    particle.SetTarget(hero.actor.angentGameObject.transform, Vector3.zero, true);
                    particle.ClearBasePostion();
                    particle.updateRotate = false;
                    particle.Play(-1f);
                    particle.transform.localScale = Vector3.one * data.hurtLength / 8f;
                    if (!effect.IsDirect())
                    {
                        // Particles of direct effects are not kept in magics, so DestoryGameObject
                        // does not destroy them.
                        magics.Add(particle);
                    }
                }
            }
            else if (data.IsTimeLimit() || data.IsAura())
            {

                particle = ParticleObjMgr.Instance.CreateParticleFollow(effect.GetAssetId(), true);
                if (particle != null)
                {
                    particle.SetTarget(hero.actor.GetHpPart(), Vector3.zero, true);
                    particle.Scale(hero.GetEffectScale());
                    particle.ClearBasePostion();
                    particle.PlayAuto();
                    if (!effect.IsDirect())
                    {
                        magics.Add(particle);
                    }
                }

                particle = ParticleObjMgr.Instance.CreateParticleFollow(effect.GetTopAssetId(), true);
                if (particle != null)
                {
                    particle.SetTarget(hero.actor.angentGameObject.transform, hero.GetModelTop(), true);
                    particle.Scale(hero.GetEffectScale());
                    particle.ClearBasePostion();
                    if (effect.IsTopFaceToCamera())
                    {
                        particle.faceToCamera = true;
                        particle.faceToCameraDistance = 1f;
                    }
                    particle.PlayAuto();
                    if (!effect.IsDirect())
                    {
                        magics.Add(particle);
                    }
                }

                particle = ParticleObjMgr.Instance.CreateParticleFollow(effect.GetBottomAssetId(), true);
                if (particle != null)
                {
                    particle.SetTarget(hero.actor.angentGameObject.transform, Vector3.zero, true);
                    particle.Scale(hero.GetEffectScale());
                    particle.ClearBasePostion();
                    if (effect.IsBottomFaceToCamera())
                    {
                        particle.faceToCamera = true;
                    }
                    particle.PlayAuto();
                    if (!effect.IsDirect())
                    {
                        magics.Add(particle);
                    }
                }
            }
        }
	}
	
	public float GetAttackMuit(){
		// A buff with no skill context gives a neutral multiplier of 1.
		if(skill == null || skillEffect == null){
			return 1;
		}
		return skill.GetAttackMuit(skillEffect, true);
	}

	/// <summary>
	/// Restarts the duration and tick count. lastEffectTime is left alone.
	/// </summary>
	public void Reset(){
		count = 0;
		startTime = FightMain.Instance.time;
	}

	//开始
	public virtual void Start(FightHero hero, bool cal, bool showTip){
		this.hero = hero;
		Reset();
		// The first DOT tick comes one interval after Start.
		lastEffectTime = startTime;

		int element = skill!=null?skill.GetAttackElement():0;
		if(element == 0 && caster != null)element = caster.data.element;

		//立即触发
		foreach(BuffEffectInfoData effect in data.GetEffects()){
			switch(effect.GetEffectType()){
				case BuffEffectType.DEC_HP:
					if(!hero.isDie){
						// Instant damage from max health, scaled by the skill multiplier, floored
						// with a minimum of 1. It is skipped if the target is already dead.
						hero.HurtDamageDeal(null, null, Mathf.FloorToInt(Mathf.Max(1, effect.GetValueAdd(hero.data.maxHealth, 1) * skill.GetAttackMuit(skillEffect, true))), HurtType.SKILL, false, element);
						hero.CheckDie(caster);
					}
					break;
				case BuffEffectType.DEC_HP_DAMAGE:
					float basePhysics = 0;
					if(skill.GetHurtType() == HurtType.NORMAL){
						basePhysics = caster.data.damage - hero.data.defend;						
					} else {
						basePhysics = caster.data.damageS - hero.data.defendS;	
					}
					basePhysics = Mathf.Max(0, basePhysics);
					if(!hero.isDie){
						hero.HurtDamageDeal(null, null, Mathf.FloorToInt(Mathf.Max(1, effect.GetValueAdd(basePhysics, 1) * skill.GetAttackMuit(skillEffect, true))), skill.GetHurtType(), false,  element);
						hero.CheckDie(caster);
					}
					break;
				case BuffEffectType.SKILL_ATTACK:
					FightSkillData skillData = new FightSkillData();
					skillData.InitData(caster.data, data.GetAttackSkill());
					// Fires a follow-up skill from the caster at this target, linked back to this
					// buff, with the skill's non-instant multiplier.
					new FightSkill(caster, skillData, null){targetHero = hero, parentBuff = this, damageMuit = skill.GetAttackMuit(skillEffect, false)}.Start();
					break;
				case BuffEffectType.SKILL:
					break;
				case BuffEffectType.ADD_HP:
					// Adds temporary health. If the hero is at 0 or below, the pool pays the
					// deficit to lift health to 1. Example: health -30 and pool 100 give pool 69
					// and health 1. A pool of 20 would go to -11, so it is set to 0 and health
					// stays.
					hero.tempHealth += effect.GetValueAdd(hero.data.maxHealth, 1);
					if(hero.health <= 0){
						hero.tempHealth += hero.health - 1;
						if(hero.tempHealth >= 0){
							hero.health = 1;
						} else {
							hero.tempHealth = 0;
						}
					}
					break;
				case BuffEffectType.REPEL:
					SkillRepelInfoData repel = effect.GetRepel();
					hero.Repel(caster, repel, Vector3.zero);
					break;
			}
		}

		// Direct buffs are applied once and never join hero.buffs. The cal flag chooses whether
		// stats are recalculated now.
		if(!data.IsDirect()){
			hero.buffs.Add(this);
			if(cal)hero.CalAllProperty();
		}
		
		CreateGameObject();
	}

	public bool IsGoodAuraSource(){
		return data.IsAura() && !data.IsDebuff() && auraSource == null;
	}

	public bool IsBadAuraSource(){
		return data.IsAura() && data.IsDebuff() && auraSource == null;
	}

	/// <summary>
	/// A buff is an aura source when its auraSource is null. Copies handed to nearby heroes carry a
	/// reference to their source.
	/// </summary>
	public bool IsAuraSource(){
		return data.IsAura() && auraSource == null;
	}

	public bool IsAuraChildren(){
		return data.IsAura() && auraSource != null;
	}

	public float GetHurtLength(){
		// With vary set, the radius shrinks linearly with elapsed time. Example: hurtLength 10 at
		// percent 0.3 gives 7.
		if(data.vary != 0){
			return data.hurtLength * (1 - GetPercent());
		}
		return data.hurtLength;
	}

	//销毁游戏对象
	public void DestoryGameObject(){
		//特殊BUFF类型的处理
		if(hero != null){
			// The scale and gray reversals only run for a living hero.
			foreach(BuffEffectInfoData effect in data.GetEffects()){
				switch(effect.GetEffectType()){
					case BuffEffectType.ADD_AP:
					case BuffEffectType.ADD_AC:
					case BuffEffectType.ADD_SP:
					case BuffEffectType.ADD_SC:
						if(hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && !hero.isDie && data.IsTimeLimit() && !IsAuraSource() && hero.actor != null){
							hero.actor.targetScale /= 1 + data.buffEffect.percent / 2f;
						}
						break;
					case BuffEffectType.FEAR:
					case BuffEffectType.FREEZE:
						if(hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && !hero.isDie && hero.actor != null){
							if(effect.subEffect == 2)
		                    {
		                        hero.actor.transform.localScale = new Vector3(hero.actor.transform.localScale.x, hero.actor.transform.localScale.y * 10f, hero.actor.transform.localScale.z);
		                    } else {
								hero.SetGray(false);
							}
							if(!hero.isDie && hero.actor != null){
								hero.actor.PlayAnim("stand", 0.3f);
							}
						}
						break;
					case BuffEffectType.DEC_HURT:
						if(hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && !hero.isDie && hero.actor != null){
							hero.actor.targetScale /= 1.25f;
						}
						break;
					case BuffEffectType.ADD_BOSS_ALL:
						if(hero.data.monsterType != MonsterType.WORLDBOSS && hero.type != HeroType.TREA && !hero.isDie && hero.actor != null){
							hero.actor.targetScale /= 1.35f;
						}
						break;		
					
				}
			}
			if(hero.header != null && hero.header.buffBar != null){
				hero.header.buffBar.RemoveBuff(this);
			}
		}
		// Particles are destroyed with argument 1 and the list is cleared, so a later call finds
		// nothing left to destroy.
		foreach(ParticleFollow particle in magics){
			particle.Destory(1);
		}
		magics.Clear();

	}

	//销毁
	public virtual void Destory(){
		if(isDestory)return;
		foreach(BuffEffectInfoData effect in data.GetEffects()){
			switch(effect.GetEffectType()){
				case BuffEffectType.ADD_HP:
					// The same amount is taken back, clamped at 0 because part of the pool may
					// already be spent.
					hero.tempHealth -= effect.GetValueAdd(hero.data.maxHealth, 1);
					if(hero.tempHealth < 0){
						hero.tempHealth = 0;
					}
					break;
			}
		}
		//光环BUFF
		if(data.hurtLength > 0 && auraSource == null){
			foreach(FightHero other in FightMain.Instance.mapHeros){
				other.RemoveAuraBuff(this);
			}
		}
		DestoryGameObject();
		isDestory = true;
		// Recalculates the target's stats once the buff is marked destroyed.
		hero.CalAllProperty();
	}
	
}
