/*
 * Runs one cast of a skill as a timed script. The skill info holds an ordered list of records,
 * each with a start time. Tick advances a speed-scaled clock and, once the current record's start
 * time is reached, runs that record by type (hurt, bullet, effect, sprint, move, animate, shake,
 * look, summon or finish) and moves to the next step. Start registers the skill with FightMain,
 * then sets up the HUD, facing and the angry-skill screen effects. End, Halt and SkipToEndRecord
 * are three different ways out, and all of them go through Destory. Sub-skills made by CreateSkill
 * share the parent's hero, data and info but begin at a later step. The static angryNum is shared
 * by every instance, so the scene mask is restored only when the last angry skill clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightSkill
{
	/// <summary>
	/// Skill clock, compared against each record's startTime. Tick advances it, LookAtTarget(true)
	/// can push it below zero to delay the script, and SkipToEndRecord moves it forward.
	/// </summary>
	public float time;
	/// <summary>
	/// Index into curInfo.records of the next record to run. Once it reaches records.Count, the
	/// next Tick ends the skill.
	/// </summary>
	public int step;
	public FightSkillData data;
	/// <summary>
	/// May be a movie clone made by the constructor rather than the info held by data.
	/// </summary>
	public SkillInfoData curInfo;
	public FightHero hero;
	public FightHero targetHero;
	/// <summary>
	/// When set and its particle exists, GetSelfTransfrom returns the particle's transform instead
	/// of the hero's.
	/// </summary>
	public FightBullet bullet;
	/// <summary>
	/// When set, positions, target lists and hurt attribution come from the group rather than the
	/// single hero.
	/// </summary>
	public FightGroup group;
	/// <summary>
	/// Either this or parentSkill being non-null makes isSubSkill true.
	/// </summary>
	public FightBuff parentBuff;
	public FightSkill parentSkill;
	/// <summary>
	/// The record that spawned this sub-skill. CloneSkill passes it on to siblings.
	/// </summary>
	public FightSkillRecordData parentRecord;
	/// <summary>
	/// Non-null only while a sprint is running. TickSprint drives the sprint from it, and
	/// StopSprint clears it.
	/// </summary>
	public FightSkillRecordData sprintRecord;
	public HudSkill hudSkill;
	public HudSkill2 hudSkill2;
	/// <summary>
	/// Number of link-sprint hops made so far. TickSprint compares it against range.maxNum - 1.
	/// </summary>
	public int sprintCount = 0;
	public float damageMuit = 1f;
	public bool isStart;
	public bool isDestory;
	/// <summary>
	/// Set in Start. When true, Tick refreshes targetPos and turns the hero every frame for most
	/// record types.
	/// </summary>
	public bool lockTarget;
	/// <summary>
	/// Cached in Start. When true, DoHurt uses hitHeros so that each hero is hurt at most once
	/// across the records.
	/// </summary>
	private bool isMutiSector;
	/// <summary>
	/// When true, DoHurt collects the area (Defenders) instead of the single Defender.
	/// </summary>
	public bool isBulletRange;
	/// <summary>
	/// Cached target position. Vector3.zero is read as "no position" by LookAtTarget and
	/// GetHeroRotate.
	/// </summary>
	private Vector3 targetPos;
	/// <summary>
	/// Shared by two features: the multi-sector once-only check in DoHurt and the heroes already
	/// hit by a sprint.
	/// </summary>
	private List<FightHero> hitHeros = new List<FightHero>();
	/// <summary>
	/// Set by SkipToEndRecord. It blocks further skip checks in TrySkipHurt and makes End set a
	/// short cooldown.
	/// </summary>
	private bool isSkipToEndRecordMode;
	/// <summary>
	/// Every particle this skill spawned. haltAbleMagics is the subset that HaltMagics destroys.
	/// </summary>
	private List<ParticleFollow> magics;
	private List<ParticleFollow> haltAbleMagics;
	public ParticleFollow sprintMagic;
	/// <summary>
	/// The moveTo fields drive TickMove. moveToStartTime stays at -1 when no move is running.
	/// </summary>
	public Vector3 moveToPosition;
	public Vector3 moveToStartPosition;
	public float moveToDurTime;
	public float moveToStartTime = -1;
	
	/// <summary>
	/// Count of main angry skills that have been started and not yet cleared, across all instances.
	/// Start increments it and ClearScreen decrements it.
	/// </summary>
	public static int angryNum = 0;
	
	/// <summary>
	/// When no info is given, uses the data's current info. If the hero's data maps the base movie
	/// to another movie, the info is cloned with that movie and the base name is kept, because
	/// DoBullet later compares baseMovie. Reset zeroes the clock and step. CreateSkill sets step
	/// only after this constructor has run.
	/// </summary>
	public FightSkill(FightHero hero, FightSkillData data, SkillInfoData curInfo = null)
	{
		if (curInfo == null)
		{
			curInfo = data.GetCurInfo();
		}
		magics = new List<ParticleFollow>();
		haltAbleMagics = new List<ParticleFollow>();
		this.hero = hero;
		this.data = data;
		this.curInfo = curInfo;
		// Destory turns this back off only for skills that are not sub-skills.
		if (hero != null && hero.actor != null)
			hero.actor.AlwayShowAnim(true);
		string baseMovie = curInfo.movie;
		// A null movie, whether because there is no hero or because there is no mapping, keeps the
		// original info unchanged.
		string movie = hero == null ? null : hero.data.GetSkillMovie(baseMovie);
		if (movie != null)
		{
			this.curInfo = curInfo.CreateMovieClone(movie);
			this.curInfo.baseMovie = baseMovie;
		}
		Reset();
	}
	
    public bool HasTarget()
    {
        return targetHero != null;
    }
	
	/// <summary>
	/// A skill is a sub-skill when another skill or a buff spawned it. Sub-skills skip HUD binding,
	/// facing setup, the angry screen, the cooldown reset in Halt, hero state changes and
	/// retargeting.
	/// </summary>
	public bool isSubSkill
	{
		get{ return parentSkill != null || parentBuff != null; }
	}
	
	/// <summary>
	/// Uses the actor's scale, or 1 when there is no hero or actor. Shape radii and effect sizes
	/// are multiplied by this.
	/// </summary>
	public float GetEffectScale()
	{
		return (hero != null && hero.actor != null) ? hero.actor.GetScale() : 1f;
	}
	
	/// <summary>
	/// Multiplier applied to the clock in Tick, also passed as the animation speed in DoAnimate.
	/// </summary>
	public float speed
	{
		get {
			return data.attackSpeed;
		}
	}
	
	public void Reset()
	{
		time = 0f;
		step = 0;
		isStart = false;
	}
	
	public void Start()
	{
		// On an asset failure, returns before isStart is set and before the skill is added to
		// FightMain.Instance.skills, so Tick stays a no-op.
		if (!curInfo.CheckAsset())
		{
			return;
		}
		
		isMutiSector = curInfo.IsMutiSector();
		
		FightMain.Instance.skills.Add(this);
		isStart = true;
		// GetSkillEffectRotate and GetSkillEffectDistance read data.randomPools at skillEffectId*2
		// and skillEffectId*2+1, so each cast gets fresh random offsets.
		data.RefreshRandomPools();
		
		// Locks facing only for a non-world-boss hero whose skill is NORMAL, or whose link skill
		// is NORMAL when a link skill exists.
		lockTarget = hero != null && !hero.data.isWorldBoss
		  && ((data.linkSkill == null && data.type == SkillType.NORMAL) || (data.linkSkill != null && data.linkSkill.type == SkillType.NORMAL));
		  
		// Snapshot used by the circle hurt offset, effect placement and facing until Tick or a
		// LOOKAT record refreshes it.
		if (targetHero != null)
		{
			targetPos = targetHero.position;
		}
		
		if (!isSubSkill)
		{
			curInfo.CheckHurtId();
			
			//绑定UI
			if (hero != null && hero.actor != null)
			{
				// A HUD entry is created only for non-normal skills of heroes that are not world
				// bosses. Active and angry skills get HudSkill2; other types get HudSkill.
				if (data != hero.data.normalSkill && hero.data.monsterType != MonsterType.WORLDBOSS)
				{
					if (data.type == SkillType.ACTIVE || data.type == SkillType.ANGRY)
					{
						hudSkill2 = HudSkill2.Create(hero, data, hero.camp);
					}
					else
					{
						hudSkill = HudSkill.Create(hero, data.name, 0, hero.camp);
					}
					
					//技能自己的六种属性特效
					int element = data.GetCurInfo().GetAttackElement();
					// An attack element of 0 falls back to the hero's own element.
					if (element == 0)
					{
						element = hero.data.element;
					}
					hero.actor.skillEffect.StartAnim(element, 0.5f);
					
				}

				//播放施法动画前开始朝向敌人，避免一部分技能出现朝向错误的问题
				hero.actor.stopUpdateRotation = true;
				
				// LookAtTarget(true) subtracts the turn time from the clock. For example, with a
				// turn time of 0.3 the clock goes from 0 to -0.3, so a record with startTime 0
				// waits until 0.3 of scaled time has passed.
				hero.actor.ResetAnimSpeed(0);
				LookAtTarget(true);
			}
			
			//BOMB效果，仅主控使用
			if (data.type == SkillType.ANGRY)
			{
				//添加遮罩
				FightMain.Instance.ground.alpha.End();
				// The mask is forced fully opaque now. HideMap, passed to BombScreen.Create as a
				// callback, later drops it to 0.
				FightMain.Instance.ground.alpha.SetSceneAlpha(1f);
				//屏幕弯曲
				BombScreen.Create(HideMap);
				//播放声音
				AudioManager.instance.PlayClip("ui/angry");
				
				int element = curInfo.GetAttackElement();
				// Link effects are drawn only for a group skill whose first effect is point-shaped
				// and which fires no bullet. They are tinted by Const.ELEM_COLORS indexed with the
				// attack element.
				if (group != null && data.GetAttackRange(data.GetFirstEffect()).GetHurtShape() == HurtShape.POINT 
					&& !curInfo.HasBullet())
				{
					foreach(FightHero liveHero in group.children)
					{
						if (!liveHero.isDie)
						{
							liveHero.CreateLinkEffect(Const.ELEM_COLORS[element]);
						}
					}
				}
				// Balanced by the decrement in ClearScreen, called from End or Halt.
				angryNum++;
			}
			
			if (data.type == SkillType.ACTIVE)
			{
				// Each passive skill whose buff condition is ACTIVE_SKILL_START rolls against
				// buffOdds. Random.value lies in [0, 1], so odds of 0.25 pass about a quarter of
				// the time. On success the passive is marked used and its buff is applied to the
				// caster.
				foreach (FightSkillData passiveSkill in hero.data.passiveSkills)
				{
					SkillBuffEffectInfoData passiveSkillBuff = passiveSkill.GetCurInfo().GetSkillBuff();
					HurtCamp target = passiveSkillBuff.GetRange().GetHurtCamp();
					
					if (passiveSkillBuff.GetCondition() == SkillBuffCondition.ACTIVE_SKILL_START)
					{
						BuffInfoData buff = passiveSkillBuff.GetBuff();
						if (passiveSkill.IsUseAble() && Random.value < passiveSkillBuff.buffOdds)
						{
							passiveSkill.Use();
							hero.AddBuff(buff, hero, passiveSkill.GetCurInfo(), null, target, true, true);
						}
					}
				}
			}
		}
	}
	
	//技能正常结束
	public void End()
	{
		// End runs when a FINISH record fires or when step passes the last record. Main angry
		// skills clear the screen first, and Destory then releases the hero.
		if (data.type == SkillType.ANGRY && !isSubSkill)
		{
			ClearScreen();
		}
		//技能销毁
		Destory();
		
		//临时做法的缓CD时间
		if (isSkipToEndRecordMode || data.linkSkill != null)
		{
			// A skipped cast, or one with a link skill, leaves only 1 of cooldown.
			data.SetLeftTime(1f);
		}
		
		// For main skills, removes the group's link effects and returns the hero either to chasing
		// a living target or to idle.
		if (!isSubSkill)
		{
			if (group != null)
			{
				foreach (FightHero liveHero in group.children)
				{
					liveHero.DestoryLinkEffect();
				}
			}
			if (hero != null)
			{
				if (targetHero != null && !targetHero.isDie)
				{
					hero.changeState(FightHeroState.MOVE_TO_TARGET);
				}
				else
				{
					hero.changeState(FightHeroState.IDLE);
				}
			}
		}
	}
	
	public void SkipToEndRecord()
	{
		// Removes halt-able particles and still-delayed bullets before jumping ahead.
		isSkipToEndRecordMode = true;
		HaltMagics();
		// Tick runs the record at step, so the record just before the first end record runs next.
		// The clock is set 0.4 before the end record's start. For example, an end startTime of 2.0
		// gives a clock of 1.6, and any record at the new step with startTime ≤ 1.6 fires on the
		// next tick.
		step = curInfo.firstEndStep-1;
		FightSkillRecordData endRecord = curInfo.GetRecord(curInfo.firstEndStep);
		//直接定义时间提前几帧，但最好通过计算
		time = endRecord.startTime - 0.4f;
		if (hero != null && hero.actor != null)
		{
			hero.actor.StartCoroutine(SkipToEndAnim());
		}
	}
	
	IEnumerator SkipToEndAnim()
	{
		// After 0.2 seconds of real time, nearly freezes the attack animation and crossfades to
		// "stand". It does nothing if the skill was destroyed meanwhile.
		yield return new WaitForSeconds(0.2f);
		if (!isDestory && hero.actor != null)
		{
			AnimationState attackAnim =  hero.actor.GetAttackAnim();
			if (attackAnim != null)
			{
				attackAnim.speed = 0.001f;
				hero.actor.PlayAnim("stand", 0.2f);
			}
		}
	}
	
	/// <summary>
	/// Interrupts the skill. A main skill gets its cooldown reset if it is halted at or before the
	/// first attack step and the caster is not a monster, or if resetTime forces it. For example,
	/// with firstAttackStep 3, a halt at step 2 resets the cooldown.
	/// </summary>
	public void Halt(bool resetTime = false)
	{
		//BOMB效果，仅主控使用
		if (data.type == SkillType.ANGRY)
		{
			ClearScreen(true);
		}
		//技能backgroundCD归位
		if (!isSubSkill)
		{
			if ((step <= curInfo.firstAttackStep && (hero == null || !hero.IsMonster())) || resetTime)
			{
				data.Reset();
			}
		}
		// These use Unity's object-to-bool test, so a destroyed HUD object is skipped as well.
		if (hudSkill)
			hudSkill.Halt();
		if (hudSkill2)
			hudSkill2.Halt();
		HaltMagics();
		Destory();
	}
	
	/// <summary>
	/// Releases the hero for main skills by clearing curSkill and restoring rotation updates and
	/// animation display, then stops any sprint. The magic lists are only emptied here; the
	/// particles themselves are destroyed only by HaltMagics. isDestory makes SkipToEndAnim a
	/// no-op.
	/// </summary>
	public void Destory()
	{
		//身份解除
		if (!isSubSkill && hero != null)
		{
			hero.curSkill = null;
			if (hero.actor != null)
			{
				hero.actor.stopUpdateRotation = false;
				hero.actor.AlwayShowAnim(false);
			}
		}
		
		StopSprint();
		
		magics.Clear();
		haltAbleMagics.Clear();
		hudSkill = null;
		hudSkill2 = null;
		isStart = false;
		isDestory = true;
	}
	
	/// <summary>
	/// Builds a sibling sub-skill from the same parent and parent record, at this skill's current
	/// step, aimed at another enemy. CreateSkill dereferences parentSkill, so this needs a parent.
	/// </summary>
	public FightSkill CloneSkill(FightHero enemy)
	{
		return CreateSkill(parentSkill, parentRecord, enemy, step);
	}
	
	/// <summary>
	/// Records after the first end record form the sub-skill's script. The result is null when the
	/// list has nothing after that index.
	/// </summary>
	public FightSkill CreateSubSkill(FightSkillRecordData record, FightHero enemy)
	{
		return CreateSkill(this, record, enemy, curInfo.firstEndStep+1);
	}

	public static FightSkill CreateSkill(FightSkill parentSkill, FightSkillRecordData parentRecord, FightHero enemy, int step)
	{
		// No records left at the requested step means there is no sub-skill. DoBullet reports that
		// case, and StartSprintSkill falls back to a direct hurt.
		if (step >= parentSkill.curInfo.records.Count)
		{
			return null;
		}
		// Shares hero, data and info with the parent. The constructor may still clone the info if
		// the hero remaps the movie.
		FightSkill subSkill = new FightSkill(parentSkill.hero, parentSkill.data, parentSkill.curInfo);
		subSkill.group = parentSkill.group;
		subSkill.parentSkill = parentSkill;
		subSkill.parentRecord = parentRecord;
		subSkill.isBulletRange = parentSkill.isBulletRange;
		subSkill.time = 0f;
		subSkill.targetHero = enemy;
		subSkill.step = step;
		return subSkill;
	}
	
	public void StopSprint()
	{
		// Does nothing unless a sprint is running. Otherwise it clears the hero's sprint tint and
		// fades the sprint particle over 1.
		if (sprintRecord != null)
		{
			sprintRecord = null;
			if (hero != null && hero.actor != null)
			{
				hero.sprintColor = Color.clear;
			}
			if (sprintMagic != null)
			{
				sprintMagic.Destory(1f);
				sprintMagic = null;
			}
		}
	}
	
	/// <summary>
	/// Scans from the current step when beforeHurt is true, or from the next step otherwise, up to
	/// lastAttackStep. It returns the first hurt record, or null if a FINISH record comes first.
	/// For example, at step 4 with beforeHurt false, the scan starts at record 5.
	/// </summary>
	FightSkillRecordData GetNextHurt(bool beforeHurt)
	{
		int lastAttackStep = curInfo.lastAttackStep;
		for (int i=step+(beforeHurt?0:1);i<=lastAttackStep;i++)
		{
			FightSkillRecordData preRecord = curInfo.records[i];
			if (preRecord.IsHurt())
			{
				return preRecord;
			}
			else if (preRecord.type == SkillRecordType.FINISH)
			{
				return null;
			}
		}
		return null;
	}
	
	/// <summary>
	/// 很复杂的机制，在判定是否重新选择的时间段实际上算敌人死亡的时间
	/// 首先，敌人死亡需要重新找下个目标
	/// 其次，技能本来的判定目标和实际瞄准位置的需求并不一定一样，比如bullet需求准确命中，所以需要在beforeHurt时求出伤害位置
	/// 同时，transform是运动的，并不能算当当锁定目标，在当当锁定后可能发生移动所以需要求出正确的目标位置
	/// 第三，add_target这样的操作需要判定锁定后作用
	/// 最后，关于lookAt这些之类的东西，似乎应该是当前target，如果前一个死了应该等于后一个目标不应该转身才对，猜测应该是先前设计为target死后停止转身，不影响ai更改target
	/// </summary>
	/// <param name="beforeHurt">true，伤害前，用于bullet，当前技能只判断伤害位置，找下一个目标；false，伤害后，用于非bullet，找下一个目标</param>
	public void TrySkipHurt(FightSkillRecordData record, bool beforeHurt)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		if (effect == null)
		{
			return;
		}
		HurtShape shape = effect.GetAttackRange().GetHurtShape();
		
		// Applies only to main skills not already skipping: a normal skill with a hero, or an
		// angry skill checked before a point-shaped hurt.
		if (!isSkipToEndRecordMode && !isSubSkill && ((hero != null && data.type == SkillType.NORMAL) || (beforeHurt && shape == HurtShape.POINT && data.type == SkillType.ANGRY)))
		{
			// Also needs a target, a step before the last attack, and a record that is halt-able,
			// a bullet, or aimed at a target without an actor.
			if (targetHero != null && step < curInfo.lastAttackStep && 
				(record.isHaltAble || record.type == SkillRecordType.BULLET || targetHero.actor == null))
			{
				if (targetHero.isDie)
				{
					SkipToEndRecord();
				}
				else
				{
					// -1 means no further hurt, so nothing is skipped, and 0 means no range limit.
					// Only a living target farther away than a positive limit causes a skip.
					float needDistance = GetNextDistanceLimit(beforeHurt);
					if (needDistance >= 0)
					{
						if (needDistance > 0 && hero != null && hero.GetDistance(targetHero, true, true) > needDistance)
						{
							SkipToEndRecord();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Bullets need the skill's need distance plus 1. Other hurts use the attack range's
	/// hurtLength, and a zero length falls back to the bullet rule. The result is scaled by the
	/// hero. For example, hurtLength 0, need distance 2 and scale 1.5 give 4.5. It returns -1 when
	/// there is no next hurt or no effect.
	/// </summary>
	public float GetNextDistanceLimit(bool beforeHurt)
	{
		FightSkillRecordData hurtRecord = GetNextHurt(beforeHurt);
		if (hurtRecord == null)
		{
			return -1f;
		}
		
		FightSkillEffectData hurtEffect = hurtRecord.GetEffect(curInfo);
		if (hurtEffect == null)
		{
			return -1f;
		}
		
		float needDistance = hurtRecord.type == SkillRecordType.BULLET ? (data.GetNeedDistance()+1f) : hurtEffect.GetAttackRange().hurtLength;
		if (needDistance == 0)
		{
			needDistance = data.GetNeedDistance()+1f;
		}
		if (hero != null)
		{
			needDistance *= hero.GetScale();
		}
		return needDistance;
	}
	
	public void SelectNextTarget(FightSkillRecordData record, bool beforeHurt)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		if (effect == null)
		{
			return;
		}
		
		bool isBulletType = record.type == SkillRecordType.BULLET;
		HurtShape shape = effect.GetAttackRange().GetHurtShape();
		bool isSpecialHurt = shape == HurtShape.LINK;

		// Retargets only a main skill, with a non-link shape, whose current target has died.
		if (!isSubSkill && !isSpecialHurt && targetHero != null && targetHero.isDie)
		{
			if ((hero != null && data.type == SkillType.NORMAL) || (beforeHurt && shape == HurtShape.POINT && data.type == SkillType.ANGRY))
			{
				float needDistance = GetNextDistanceLimit(beforeHurt);
				if (needDistance >= 0)
				{
					//优先从组取目标
					if (group != null)
					{
						// In a group, prefers the group's living target when it is in range or the
						// range is unlimited. Otherwise it falls back to the living lead of the
						// dead target's group.
						if (group.targetHero != null && !group.targetHero.isDie
							&& (group.GetMinDistance(group.targetHero) <= needDistance || needDistance == 0))
						{
							targetHero = group.targetHero;
						}
						else if (targetHero.group != null && targetHero.group.lead != null && !targetHero.group.lead.isDie)
						{
							if (needDistance == 0 || group.GetMinDistance(targetHero.group.lead) <= needDistance)
							{
								targetHero = targetHero.group.lead;
							}
						}
					}
					else if (hero != null)
					{
						// Solo, prefers the hero's own living target. Otherwise it takes the
						// nearest enemy within vision, and only if that enemy is in range; the
						// choice is also pushed to the hero's group as its battle target.
						if (hero.targetHero != null && !hero.targetHero.isDie
							&& (hero.GetDistance(hero.targetHero, true, true) <= needDistance || needDistance == 0))
						{
							targetHero = hero.targetHero;
						}
						else
						{
							FightHero findTarget = FightMain.Instance.FindNearestEnemy(hero, hero.camp, hero.data.visionDistance, true, false);
							if (findTarget != null)
							{
								if (needDistance==0 || hero.GetDistance(findTarget, true, true) <= needDistance)
								{
									targetHero = findTarget;
									if (hero.group != null)
									{
										hero.group.SetBattleTarget(targetHero, false, false);
									}
								}
							}
						}
					}

				}
			}
		}
	}
	
	/// <summary>
	/// Runs the records after the first end as a bullet-range sub-skill against the enemy. When
	/// there are none, the enemy is hurt directly with a zero offset.
	/// </summary>
	void StartSprintSkill(FightSkillRecordData record, FightHero enemy)
	{
		FightSkill subSkill = CreateSubSkill(record, enemy);
		if (subSkill != null) 
		{
			subSkill.isBulletRange = true;
			subSkill.Start();
		}
		else
		{
			enemy.Hurt(this, record, hero, Vector3.zero);
		}
	}
	
	/// <summary>
	/// Runs each tick while a sprint is active.
	/// </summary>
	void TickSprint()
	{
		if (sprintRecord != null)
		{
			if (hero != null)
			{
				FightSkillEffectData effect = sprintRecord.GetEffect(curInfo);
				BulletHitType hitType = effect.GetAttack().GetBulletHitType();
				// In link mode, a hop happens each time the hero's repel has ended
				// (repelStartPoint is zero). The current target is hurt if it is within 0.5, then
				// the nearest unhit valid enemy within hurtLength*scale of it becomes the next
				// target. For example, with maxNum 4 the hop search runs only while sprintCount <
				// 3, so three targets are hurt before StopSprint.
				if (hitType == BulletHitType.LINK)
				{
					if (hero.repelStartPoint == Vector3.zero)
					{
						SkillRangeInfoData range = effect.GetBulletRange();
						if (targetHero.GetDistance(hero, true, true) < 0.5f)
						{
							StartSprintSkill(sprintRecord, targetHero);
						}
						hitHeros.Add(targetHero);
						sprintCount++;
	
						FightHero minDistantHero = null;
						if (sprintCount < range.maxNum-1)
						{
							float minDistance = range.hurtLength * hero.GetEffectScale();
							foreach(FightHero enemy in FightMain.Instance.mapHeros)
							{
								if (enemy.actor != null
									&& enemy.isActive 
									&& enemy.TestCamp(hero, range.GetHurtCamp())
									&& !hitHeros.Contains(enemy))
								{
									float distance = enemy.GetDistance(targetHero);
									if (distance < minDistance)
									{
										minDistantHero = enemy;
										minDistance = distance;
									}
								}
							}
						}
						if (minDistantHero == null)
						{
							StopSprint();
						}
						else
						{
							targetHero = minDistantHero;
							if (hero.actor != null)
							{
								hero.actor.LookAt(targetHero.position);
								hero.Repel(effect, targetHero);
								//鲤鱼滚 残影
								AfterImage.CreateOneMesh(hero.actor.gameObject, 1, Color.black);
							}
						}
					}
				}
				else
				{
					// In the other modes, every unhit enemy within 0.1 of the hero is hurt and
					// pushed along the rest of the hero's repel path. For example, with a 10-unit
					// path, 4 units travelled and repelDur 1, the enemy's repel lasts 0.6.
					foreach (FightHero enemy in FightMain.Instance.mapHeros)
					{
						if (enemy.actor != null 
							&& enemy.TestCamp(hero, effect.GetAttackRange().GetHurtCamp())
							&& hero.GetDistance(enemy, true, true) <= 0.1f && !hitHeros.Contains(enemy))
						{
							StartSprintSkill(sprintRecord, enemy);
							enemy.Repel(
								hero.repelStartPoint + hero.repelDeltaPoint - hero.position, 
								Vector3.zero,
								hero.repelDur * (1f - (hero.position - hero.repelStartPoint).magnitude / hero.repelDeltaPoint.magnitude),
								0, true);
							hitHeros.Add(enemy);
						}
					}
				}
			}
			// The sprint ends with the hero or its actor, on death, or whenever repelStartPoint is
			// zero at the end of this tick.
			if (hero == null || hero.actor == null || hero.isDie || hero.repelStartPoint == Vector3.zero)
			{
				StopSprint();
			}
		}
	}
	
	void TickMove()
	{
		if (hero != null && hero.actor != null && moveToStartTime >= 0)
		{
			// Linear move over moveToDurTime of skill clock. For example, with a start at 1.0, a
			// duration of 0.5 and a clock of 1.25, percent is 0.5 and the actor sits at the
			// midpoint. Reaching 1 turns the move off.
			float percent = Mathf.Clamp01((time - moveToStartTime) / moveToDurTime);
			hero.actor.position = Vector3.Lerp(moveToStartPosition, moveToPosition, percent);
			if (percent >= 1f)
			{
				moveToStartTime = -1;
			}
		}
	}
	
	/// <summary>
	/// The order matters. Retarget and the angry skip check come first, then hit pause, hurting,
	/// glass, buffs, and finally retarget and the skip check again on the post-hurt rules.
	/// </summary>
	void DoHurt(FightSkillRecordData record)
	{
		//在每次判定伤害之前重新选择目标，缺点是这个算法在蓄力技能的时间不会算在内，使选择的目标可能不准
		SelectNextTarget(record, true);
		if (data.type == SkillType.ANGRY)
		{
			TrySkipHurt(record, true);
		}

		FightSkillEffectData effect = record.GetEffect(curInfo);
		if (hero != null && !isSubSkill)
		{
			//增加顿帧效果
			hero.actor.Pause(record.hitPause);
		}
		// Bullet-range skills hurt everything in the shape, while others hurt only the single
		// defender or fall back to the caster.
		List<FightHero> heros = GetHerosByTarget(record, isBulletRange ? SkillRecordTarget.Defenders : SkillRecordTarget.Defender);
			
		// Only circle hurts pass the cached target position as an offset.
		Vector3 targetOffet = effect.GetAttackRange().GetHurtShape() == HurtShape.CIRCLE ? targetPos : Vector3.zero;
		foreach (FightHero enemy in heros)
		{
			//多重判定只生效一次
			if (isMutiSector)
			{
				if (hitHeros.Contains(enemy))
				{
					continue;
				}
				hitHeros.Add(enemy);
			}
			// Damage is attributed to the hero, else to the group, else to nobody. The cast picks
			// the FightHero overload.
			if (hero != null)
			{
				enemy.Hurt(this, record, hero, targetOffet);
			}
			else if (group != null)
			{
				enemy.Hurt(this, record, group, targetOffet);
			}
			else
			{
				enemy.Hurt(this, record, (FightHero)null, targetOffet);
			}
		}
		// ShakeGlass uses GetSelfPostion, which needs a transform when there is no group.
		if (GetSelfTransfrom() != null)
		{
			//砸碎武器架
			ShakeGlass(record);
		}
		
		CheckAddBuff(record, effect);
		
		SelectNextTarget(record, false);
		TrySkipHurt(record, false);
	}
		

	void DoMoveTo(FightSkillRecordData record)
	{
		// Moves toward the first hero of the record's reference target, relative to its named body
		// transform.
		List<FightHero> heros = GetHerosByTarget(record, record.referenceTarget);
		if (heros.Count > 0)
		{
			FightHero hero_ = heros[0];
			Transform transform = hero_.actor == null ? null : hero_.actor.TryGetBody(record.referenceBody);
			if (transform != null)
			{
				NavMeshHit hit;
				Vector3 hitPos = Vector3.zero;
				if (hero != null && record.referenceOffset == Vector3.zero 
					&& string.IsNullOrEmpty(record.referenceBody))
				{
					// With no offset and no body name, the destination stops at contact distance
					// on the line from the target toward the caster. For example, with the target
					// at the origin, the hero at (5,0,0) and radii 0.5 and 0.7, the destination is
					// (1.2,0,0).
					hitPos = transform.position + (hero.position - transform.position).normalized * (hero.navRadius + hero_.navRadius);
				}
				else
				{
					hitPos = transform.TransformPoint(record.referenceOffset);
				}
				// Snaps the destination to the nav mesh within 1 unit using area mask 1. When no
				// point is found, no move starts.
				if (NavMesh.SamplePosition(hitPos, out hit, 1, 1))
				{
					moveToPosition = hit.position;
					moveToDurTime = record.durationTime;
					moveToStartPosition = hero.position;
					moveToStartTime = time;
				}
			}
		}
	}

	void DoBullet(FightSkillRecordData record)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		SkillAttackEffectInfoData attackEffect = effect.GetAttack();
		
		// World bosses keep their target when firing bullets.
		if (hero == null || !hero.data.isWorldBoss)
		{
			SelectNextTarget(record, true);
		}
		if (data.type == SkillType.ANGRY)
		{
			TrySkipHurt(record, true);
		}
			
		//兼容LibEquipBasic2的多重选区
		if (record.referenceTarget == SkillRecordTarget.Defender && curInfo.baseMovie == "passive_skill_2")
		{
			// These adjustments write to the shared record itself, so later uses of the same
			// record see the changed target.
			record.referenceTarget = SkillRecordTarget.Defenders;
		}

		//没有选区只选择主目标
		if (record.referenceTarget == SkillRecordTarget.Defenders && attackEffect.GetBulletHitType() != BulletHitType.NORMAL)
		{
			record.referenceTarget = SkillRecordTarget.Defender;
		}
		//选区是法球区域
		if (record.referenceTarget == SkillRecordTarget.Defenders)
		{
			isBulletRange = true;
		}
		SkillRangeInfoData sprintRange = null;
		List<FightHero> successHeros;
		//除去连带子弹，其他的bullet要么命中指定目标，要么仍然按范围命中
		if (effect.GetAttack().GetBulletHitType() == BulletHitType.NORMAL)
		{
			successHeros = GetHerosByTarget(record, record.referenceTarget);
		}
		else
		{	
			successHeros = new List<FightHero>();
			successHeros.Add(targetHero);
			//连带子弹只从这个范围里挑选一个英雄连带
			sprintRange = effect.GetBulletRange();
		}
		foreach (FightHero enemy in successHeros)
		{
			if (enemy.actor == null)
			{
				continue;
			}
			//连带子弹的范围里有个施加者，给连带子弹做个坐标参考
			FightHero userHero = group != null ? group.GetRandomLifeHero() : (hero != null ? hero : null);
			if (userHero == null)
			{
				continue;
			}
			//连带子弹的max，最大连带的目标数目
			int bulletMaxNum = 1;
			float bulletStartAngle = 0f;
			float bulletRotateAngle = 0f;
			if (sprintRange != null)
			{
				bulletMaxNum = sprintRange.maxNum;
				// Spreads maxNum bullets evenly across hurtWidth degrees. For example, maxNum 3
				// and width 60 give offsets of -30, 0 and 30; maxNum 1 gives 0.
				bulletStartAngle = -sprintRange.hurtWidth / 2f;
				//只有一个时角度为0
				bulletRotateAngle = sprintRange.maxNum>1 ? sprintRange.hurtWidth / (sprintRange.maxNum-1) : 0f;
			}
			//记录已经命中的英雄，为了连带做
			List<FightHero> sprintHitHeros = new List<FightHero>();
			
			
			for (int i=0;i<bulletMaxNum;i++)
			{
				// Each bullet gets its own sub-skill, which holds the records after the first end.
				FightSkill clone = CreateSubSkill(record, enemy);
				if (clone != null)
				{
					FightBullet fightBullet = new FightBullet(clone);
					fightBullet.record = record;
					fightBullet.hitHeros = sprintHitHeros;
					fightBullet.hero = userHero;
					fightBullet.targetHero = enemy;
					fightBullet.effectBinding = record.effectBinding;
					fightBullet.rangeData = attackEffect.GetRange();
					fightBullet.bulletRangeData = attackEffect.GetBulletRange();
					if (group != null)
					{
						// Group bullets start about 12 units out from the enemy toward the user,
						// raised by half that horizontal length, jittered inside a unit sphere and
						// facing the enemy. For example, a purely horizontal offset of 12 gives a
						// height of 6.
						Vector3 propagandaVector = (userHero.position-enemy.position).normalized*12f;
						propagandaVector.y = new Vector2(propagandaVector.x, propagandaVector.z).magnitude * 0.5f;
						propagandaVector += Random.insideUnitSphere;
						fightBullet.startPosition = enemy.position + propagandaVector;
						fightBullet.startRotate = Quaternion.LookRotation(-propagandaVector);
						fightBullet.rotateSpeed = 100;
					}
					else
					{
						fightBullet.startTransform = userHero.actor.TryGetBody(record.commanderBody);
						fightBullet.startRotate = userHero.actor.transform.rotation;
					}
					fightBullet.startDeltaPos = record.referenceOffset;
					fightBullet.startDeltaAngle = record.referenceRotate;
					// A zero bulletSpeed falls back to the record's duration. Either value is
					// scaled by the user's actor scale.
					fightBullet.speed = (attackEffect.bulletSpeed == 0f ? record.durationTime : attackEffect.bulletSpeed) * userHero.actor.GetScale();
					if (fightBullet.speed == 0f)
					{
						PopUpUI.Show(curInfo.movie + "法球速度不能为0!");
					}
					Vector3 deltaPosition = (fightBullet.startTransform != null ? 
						fightBullet.startTransform.TransformPoint(fightBullet.startDeltaPos) :
						fightBullet.startPosition + fightBullet.startDeltaPos) - userHero.position;
					// Flight distance is the horizontal gap from the user to the bullet start plus
					// the effect distance scaled by the actor.
					fightBullet.distance = new Vector2(deltaPosition.x, deltaPosition.z).magnitude + effect.distance * userHero.actor.GetScale();
					fightBullet.angle = attackEffect.bulletAngle + bulletStartAngle + i * bulletRotateAngle;
					fightBullet.type = attackEffect.GetBulletHitType();
					fightBullet.delayStart = record.delayStart;
					fightBullet.assetId = record.GetEffectFullName();
					fightBullet.Start();
				}
				else
				{
					PopUpUI.Show(curInfo.movie + "法球必须有两个Finish!");
				}
			}
		}
		
		// Only the post-hurt skip check runs here. Hurting happens later, through each bullet's
		// sub-skill.
		TrySkipHurt(record, false);
	}
	
	void DoAnimate(FightSkillRecordData record)
	{
		// Restarts the record's animation queue at skill speed on every commander target that has
		// an actor.
		List<FightHero> heros = GetHerosByTarget(record, record.commanderTarget);
		foreach (FightHero hero in heros)
		{
			if (hero.actor != null)
			{
				hero.actor.StopAnim();
				hero.actor.PlayAnim(record.GetAnimQueue(), 0f, speed);
			}
		}
	}
	
	void DoEffect(FightSkillRecordData record)
	{
		if (record.GetEffectFullName() == null)
		{
			Debug.Log("特效名称为空");
			return;
		}

		FightSkillEffectData effect = record.GetEffect(curInfo);
		Transform sourceTransform = GetSelfTransfrom();
		// For angry skills this widens Attacker0 to all attackers, and it writes the change into
		// the record.
		if (data.type == SkillType.ANGRY && record.referenceTarget == SkillRecordTarget.Attacker0)
		{
			record.referenceTarget = SkillRecordTarget.Attackers;
		}
		// A caster with no target and a Defender reference spawns one effect in front of itself
		// instead. The effect is rotated by the effect rotation and the hero rotation, and placed
		// at GetSkillEffectDistance plus the offset.
		if (effect != null && hero != null && !HasTarget() && record.referenceTarget == SkillRecordTarget.Defender && sourceTransform != null)
		{
			ParticleFollow particleNoTarget = ParticleObjMgr.Instance.CreateParticleFollow(record.GetEffectFullName());
			if (particleNoTarget != null)
			{
				Quaternion rotateNoTarget = GetSkillEffectRotate(record) * GetHeroRotate();
				particleNoTarget.transform.position = sourceTransform.position + rotateNoTarget * (GetSkillEffectDistance(record, hero.position) + record.referenceOffset);
				particleNoTarget.transform.rotation = rotateNoTarget * Quaternion.Euler(record.referenceRotate);
				particleNoTarget.gameObject.SetActive(true);
				particleNoTarget.SetEffectTargets(GetHerosByTarget(record, SkillRecordTarget.Defenders));
				particleNoTarget.Scale(GetEffectScale());
				particleNoTarget.Play(record.durationTime);

				AddMagic(particleNoTarget, record.isHaltAble);
				
			}
			return;
		}
		
		
		// Faces from the caster, or from the living group's center, toward targetPos. A zero
		// vector falls back to the inverse of the hero rotation.
		Vector3 vector = (group == null || group.IsAllDie()) ? 
						(hero == null ? Vector3.zero : hero.position - targetPos) : 
						(group.GetCenterPosition() - targetPos);
						
		//只被Bullet行为会修改施法方向，否则就按照人的朝向
		Quaternion rotate = vector==Vector3.zero ? Quaternion.Inverse(GetHeroRotate()) : Quaternion.LookRotation(vector);
		List<FightHero> heros = GetHerosByTarget(record, record.referenceTarget);
		foreach (FightHero effectHero in heros)
		{
			Transform targetTransform = null;
			Vector3 targetPosition = Vector3.zero;
			if (effectHero.actor != null)
			{
				//临时做法，需要重新确定系统
				if (record.referenceTarget == SkillRecordTarget.Defender && string.IsNullOrEmpty(record.referenceBody)
					&& data.GetAttackRange(effect).GetHurtShape() == HurtShape.CIRCLE)
				{
					targetPosition = targetPos + rotate * record.referenceOffset;
				}
				else
				{
					targetTransform = effectHero.actor.TryGetBody(record.referenceBody);
				}
			}
			else if (string.IsNullOrEmpty(record.referenceBody))
			{
				targetPosition = effectHero.position + rotate * record.referenceOffset;
			}
			else
			{
				continue;
			}
			//此处决定操作角色施法时的rotation
			//自己对自己的rotation默认是全局世界坐标系下
			Vector3 referenceOffset = record.referenceOffset;
			Vector3 referenceAngle = record.referenceRotate;
			
			// An unbound effect on the caster's own transform gets the difference between the
			// caster's rotation and the skill's facing added, so it points where the skill aims.
			if (hero != null && hero.actor != null && hero.actor.transform == targetTransform && !record.effectBinding)
			{
				referenceAngle += (Quaternion.Inverse(effectHero.rotation) * GetHeroRotate()).eulerAngles;
			}

			if (effect != null)
			{
				Quaternion effectRotate = GetSkillEffectRotate(record);
				referenceOffset = effectRotate * referenceOffset;
				referenceAngle += effectRotate.eulerAngles;
			}
			ParticleFollow particle = ParticleObjMgr.Instance.CreateParticleFollow(record.GetEffectFullName());
			if (particle != null)
			{
				if (targetTransform != null)
				{
					particle.SetTarget(targetTransform, referenceOffset, referenceAngle, record.effectBinding);
					particle.gameObject.SetActive(true);
					particle.SetEffectTargets(GetHerosByTarget(record, SkillRecordTarget.Defenders));
				}
				else
				{
					particle.transform.position = targetPosition;
					particle.transform.rotation = rotate;
					particle.gameObject.SetActive(true);
				}
				//子弹要用子弹的Scale
				if (record.referenceBody == null)
				{
                    particle.Scale(GetEffectScale());
				}
				else
				{
					particle.Scale(effectHero.GetEffectScale());
				}
				particle.Play(record.durationTime);
				AddMagic(particle, record.isHaltAble);
			}
		}
	}
	
	void DoSprint(FightSkillRecordData record)
	{
		// Faces the target and applies buffs, then replaces any running sprint with this record.
		LookAtTarget(false);
		FightSkillEffectData effect = record.GetEffect(curInfo);
		CheckAddBuff(record, effect);
		StopSprint();
		sprintRecord = record;
		if (!string.IsNullOrEmpty(record.GetEffectFullName()))
		{
			ParticleFollow particle = ParticleObjMgr.Instance.CreateParticleFollow(record.GetEffectFullName());
			Transform transform = hero.actor.TryGetBody(record.referenceBody);
			particle.SetTarget(transform, record.referenceOffset, record.referenceRotate, true);
			particle.gameObject.SetActive(true);
			particle.SetEffectTargets(GetHerosByTarget(record, SkillRecordTarget.Defenders));
			particle.Scale(GetEffectScale());
			// Plays without end, so StopSprint is the one that fades this particle through
			// sprintMagic.
			particle.Play(-1f);
			sprintMagic = particle;
		}
		BulletHitType hitType = effect.GetAttack().GetBulletHitType();
		// Link sprints hide the skill effect, leave an after-image and tint the hero black until
		// StopSprint clears the tint.
		if (hitType == BulletHitType.LINK && hero.actor != null)
		{
			hero.actor.skillEffect.StopAnim();
			//鲤鱼滚 残影
			AfterImage.CreateOneMesh(hero.actor.gameObject, 1, Color.black);
			hero.sprintColor = Color.black;
		}
		// Starts the hero's repel toward the target. TickSprint follows it on later ticks.
		hero.Repel(effect, targetHero);
	}
	
	void DoShake(FightSkillRecordData record)
	{
		// The camera and each commander hero with an actor get different fixed shake settings.
		if (record.commanderTarget == SkillRecordTarget.Camera)
		{
			FightMain.Instance.battleCamera.shake.StartShake(1, 0.4f, 0.15f, 0.005f, 0);
		}
		else
		{
			List<FightHero> heros = GetHerosByTarget(record, record.commanderTarget);
			foreach (FightHero hero in heros)
			{
				if (hero.actor != null)
				{
					hero.actor.shake.StartShake(1, 0.3f, 0.05f, 0.005f, 0);
				}
			}
		}
	}
	
	void DoModel(FightSkillRecordData record)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		SkillSummonEffectInfoData summon = effect.GetSummon();
		// Position mode 1 is within a unit circle of the caster. Mode 2 is near the target, or
		// near the origin without one. Mode 3 is random in x from -10 to 10 and z from 0 to 10.
		for (int i=0;i<summon.num;i++)
		{
			Vector3 position = Vector3.zero;
			Vector2 randomPos = Random.insideUnitCircle;
			if (summon.position==1)
			{
				position = hero.position + new Vector3(randomPos.x, 0f, randomPos.y);
			}
			else if (summon.position==2)
			{
				position = (targetHero!=null ? targetHero.position : Vector3.zero) + new Vector3(randomPos.x, 0f, randomPos.y);
			}
			else if (summon.position==3)
			{
				position = new Vector3(Random.value * 20-10, 0f, Random.value * 10);
			}
			
			NavMeshHit hit;
			// Mode 3 accepts only an exact nav-mesh hit, while other modes search any distance. A
			// failed sample decrements i, so that summon is retried with a new random point.
			if (NavMesh.SamplePosition(position, out hit, summon.position == 3 ? 0f : float.MaxValue, 1))
			{
				FightHero minion = new FightHero();
				// The minion is added to mapHeros before its creation coroutine runs, and it is
				// created at the sampled input position.
				FightMain.Instance.mapHeros.Add(minion);
				FightMain.Instance.StartCoroutine(minion.CreateSummon(position, summon.summonId, record.GetEffectFullName()));
			}
			else
			{
				i--;
			}
		}
	}

	public void Tick()
	{
		// Stays a no-op until Start succeeds, and again after Destory.
		if (!isStart)
		{
			return;
		}
		// Sprint and move run before the clock advances, and group link effects keep following the
		// current target.
		TickSprint();
		TickMove();
		if (group != null && targetHero != null)
		{
			foreach (FightHero liveHero in group.children)
			{
				if (!liveHero.isDie)
				{
					liveHero.SetLinkEffectTarget(targetHero);
				}
			}
		}

		time += Time.deltaTime * speed;
		if (step >= curInfo.records.Count)
		{
			End();
		}
		else
		{
			FightSkillRecordData currentRecord = curInfo.GetRecord(step);
			// Locked facing tracks the target every frame, except during finish, sprint and move
			// records and while the hero is being repelled.
			if(hero != null && lockTarget && currentRecord.type != SkillRecordType.FINISH 
				&& currentRecord.type != SkillRecordType.SPRINT && currentRecord.type != SkillRecordType.MOVETO && !hero.IsRepel())
			{
				if(targetHero != null)
				{
					targetPos = targetHero.position;
				}
				LookAtTarget(false);
			}
			
			// At most one record runs per tick, because step++ follows the dispatch. Two records
			// with the same startTime therefore run on consecutive ticks.
			if (currentRecord != null && time >= currentRecord.startTime)
			{

				switch (currentRecord.type)
				{
				case SkillRecordType.FINISH:
					End();
					break;
				case SkillRecordType.HURT:
					DoHurt(currentRecord);
					break;
				case SkillRecordType.MOVETO:
					DoMoveTo(currentRecord);
					break;
				case SkillRecordType.BULLET:
					DoBullet(currentRecord);
					break;
				case SkillRecordType.ANIMATE:
					DoAnimate(currentRecord);
					break;
				case SkillRecordType.EFFECT:
					DoEffect(currentRecord);
					break;
				case SkillRecordType.SPRINT:
					DoSprint(currentRecord);
					break;
				case SkillRecordType.SHAKE:
					DoShake(currentRecord);
					break;
				case SkillRecordType.LOOKAT:
					if (targetHero != null)
					{
						targetPos = targetHero.position;
					}
					LookAtTarget(false);
					break;
				case SkillRecordType.MODEL:
					DoModel(currentRecord);
					break;
				}
				step++;
			}
		}
	}
	
	
	void CheckAddBuff(FightSkillRecordData record, FightSkillEffectData effect)
	{
		if (hero != null)
		{
			// A null record counts as the last hurt, so last-hurt-only buffs still apply.
			bool isLastHurt = record == null || record.IsLastHurt(this);
			if (effect != null)
			{
				SkillAttackEffectInfoData attack = effect.GetAttack();
				// The attack's own buff applies here only when its camp is not ENEMY, after an
				// odds roll.
				if (attack.GetBuffCamp() != HurtCamp.ENEMY)
				{
					//增加Buff
					BuffInfoData buff = attack.GetBuff();
					if (buff != null && Random.value < attack.buffOdds)
					{
						if (!buff.IsOnlyAtLastHurt() || isLastHurt)
						{
							hero.AddBuff(buff, hero, curInfo, effect, attack.GetBuffCamp(), true, true);
						}
					}
				}
			}
			// Passive buffs fire after any attack, or only after a normal or active attack to
			// match this skill's type. Each also needs the passive to be usable, under its use
			// count and passing its odds.
			foreach (FightSkillData passiveSkill in hero.data.passiveSkills)
			{
				SkillBuffEffectInfoData passiveSkillBuff = passiveSkill.GetCurInfo().GetSkillBuff();
				HurtCamp target = passiveSkillBuff.GetRange().GetHurtCamp();
				if (target != HurtCamp.ENEMY)
				{
					if (passiveSkillBuff.GetCondition() == SkillBuffCondition.AFTER_ATTACK
						|| (passiveSkillBuff.GetCondition() == SkillBuffCondition.AFTER_NORAML_ATTACK && data.type == SkillType.NORMAL)
						|| (passiveSkillBuff.GetCondition() == SkillBuffCondition.AFTER_ACTIVE_ATTACK && data.type == SkillType.ACTIVE))
					{
						BuffInfoData buff = passiveSkillBuff.GetBuff();
						if (buff != null && passiveSkill.IsUseAble() 
							&& passiveSkill.CheckUseCount(buff.count)
							&& Random.value < passiveSkillBuff.buffOdds)
						{
							if (!buff.IsOnlyAtLastHurt() || isLastHurt)
							{
								passiveSkill.Use();
								hero.AddBuff(buff, hero, curInfo, effect, target, true, true);
							}
						}
					}
				}
			}			
		}
	}
	
	
	
	List<FightHero> GetHerosByTarget(FightSkillRecordData record, SkillRecordTarget target)
	{
		// Plural targets expand per group member. Attackers means each member itself, and
		// Defenders means a shape query from each member. Results are merged without duplicates.
		if (target == SkillRecordTarget.Attackers || target == SkillRecordTarget.Defenders)
		{
			SkillRecordTarget controlTarget = SkillRecordTarget.Attacker0;
			if (target == SkillRecordTarget.Attackers)
			{
				controlTarget = SkillRecordTarget.Attacker0;
			}
			else if (target == SkillRecordTarget.Defenders)
			{
				controlTarget = SkillRecordTarget.Defenders;
			}
			if (group != null)
			{
				List<FightHero> groupResult = new List<FightHero>();
				foreach (FightHero hero in group.children)
				{
					List<FightHero> result = GetHerosByTarget(record, controlTarget, hero);
					foreach (FightHero hero_ in result)
					{
						//筛选同一个英雄
						if (!groupResult.Contains(hero_))
						{
							groupResult.Add(hero_);
						}
					}
				}
				return groupResult;
			}
			return GetHerosByTarget(record, controlTarget, hero);
		}
		// Singular targets resolve from the group lead, or from the hero when there is no group.
		return GetHerosByTarget(record, target, group != null ? group.lead : hero);
	}
	
	List<FightHero> GetHerosByTarget(FightSkillRecordData record, SkillRecordTarget target, FightHero curHero)
	{
		// Both defender-area targets run a shape query from curHero, using this skill's target and
		// targetPos.
		if (target == SkillRecordTarget.LeadDefenders || target == SkillRecordTarget.Defenders)
		{
			return GetHerosByShape(record, curHero, targetHero, targetPos);
		}
		List<FightHero> result = new List<FightHero>();
		if (target == SkillRecordTarget.Attacker0)
		{
			if (curHero != null)
			{
				result.Add(curHero);
			}
		}
		else if (target==SkillRecordTarget.Defender)
		{
			// Defender falls back to curHero when there is no target. Unlisted targets give an
			// empty list.
			if (targetHero == null)
			{
				if (curHero != null)
				{
					result.Add(curHero);
				}
			}
			else if (targetHero != null)
			{
				result.Add(targetHero);
			}
		}
		return result;
	}
	
	void LookAtTarget(bool needTime)
	{
		if (hero == null || hero.actor == null)
		{
			return;
		}
		Vector3 lookAtTargetPos = Vector3.zero;
		// Facing priority: a world boss without a target looks forward along its start rotation;
		// otherwise the target, if it is not the hero itself; otherwise targetPos. A zero point
		// means no turn.
		if (hero.data.monsterType == MonsterType.WORLDBOSS && targetHero == null)
		{
            lookAtTargetPos = hero.position + hero.startRotate * Vector3.forward;
		}
		else if (targetHero != null && hero != targetHero)
		{
			lookAtTargetPos = targetHero.position;
		}
		else if (targetPos != Vector3.zero)
		{
			lookAtTargetPos = targetPos;
		}
		if (lookAtTargetPos != Vector3.zero)
		{
			float speed = 5f;
			hero.actor.LookAt(lookAtTargetPos, speed);
			if (needTime)
			{
				// Delays the script by the turn time at the fixed turn rate of 5.
				time -= hero.actor.GetLookTime(lookAtTargetPos, speed);
			}
		}
	}
	
	public Transform GetSelfTransfrom()
	{
		// A bullet's particle takes precedence over the hero, and null is returned when neither
		// exists.
		if (bullet != null && bullet.particle != null)
		{
			return bullet.particle.transform;
		}
		if (hero != null && hero.actor != null)
		{
			return hero.actor.transform;
		}
		return null;
	}
	
	public Vector3 GetSelfPostion()
	{
		if (group != null)
		{
			return group.GetCenterPosition();
		}
		// Without a group this needs a transform, and it throws when GetSelfTransfrom returns
		// null.
		return GetSelfTransfrom().position;
	}
	
	public Quaternion GetHeroRotate()
	{
		Transform t = GetSelfTransfrom();
		// Looks from the self transform toward targetPos. It falls back to the hero's start
		// rotation, or identity, when targetPos is zero or equal to that position.
		return (targetPos != Vector3.zero && t != null && targetPos != t.position) ? Quaternion.LookRotation(targetPos - t.position) : 
			(hero != null ? hero.startRotate : Quaternion.identity);
	}
	
	public Quaternion GetHeroRotate(FightHero hero, Vector3 targetPos)
	{
		// Looks from the given hero toward the given point, but only while this skill has a
		// target. Otherwise it uses the hero's start rotation.
		return (targetHero != null && targetPos != hero.position) ? Quaternion.LookRotation(targetPos - hero.position) : 
			(hero != null ? hero.startRotate : Quaternion.identity);
	}
	
	public Quaternion GetSkillEffectRotate(FightSkillRecordData record)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		if (effect == null)
		{
			return Quaternion.identity;
		}
		float hurtRotate = 0;
		// Random fire maps the pool value at skillEffectId*2+1 from [0,1] to a yaw of [-90,90].
		// For example, 0.75 gives 45 degrees, which is applied after the range's own hurt
		// rotation.
		if (effect.GetFireType() == FireType.RANDOM && record.skillEffectId>=0) 
		{
			hurtRotate = (data.randomPools[record.skillEffectId*2+1]*2-1) * 90f;
		}
		
		SkillRangeInfoData hitRange = effect.GetAttackRange();
		return hitRange.GetHurtRotate() * Quaternion.AngleAxis(hurtRotate, Vector3.up);
	}
	
	public Vector3 GetSkillEffectDistance(FightSkillRecordData record, Vector3 startPos)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		SkillRangeInfoData range = data.GetAttackRange(effect);
		HurtShape shape = range.GetHurtShape();
		float distancePercent = 1f;
		// Random fire scales the distance between navRadius/effect.distance and 1 using the pool
		// value at skillEffectId*2. For example, radius 1, distance 4 and value 0.5 give 0.25 +
		// 0.75*0.5 = 0.625.
		if (effect != null && effect.GetFireType() == FireType.RANDOM && record.skillEffectId>=0) 
		{
			float minPercent = hero != null ? hero.navRadius / effect.distance : 0f;
			distancePercent = minPercent + (1f-minPercent) * data.randomPools[record.skillEffectId*2];
		}
		
		float distance;
		// With a target, the reach is the distance to targetPos. Without one, circles use the
		// effect distance and other shapes use hurtLength.
		if (HasTarget())
		{
			distance = (targetPos - startPos).magnitude;
		}
		else
		{
			distance = (shape==HurtShape.CIRCLE || shape==HurtShape.CIRCLE_MINE)? effect.distance : range.hurtLength;
		}
		return Vector3.forward * distance * distancePercent;
	}
	
	public List<FightHero> GetHerosByShape(FightSkillRecordData record, FightHero hero, FightHero targetHero, Vector3 targetPos)
	{
		List<FightHero> heros = new List<FightHero>();
		FightSkillEffectData effect = record.GetEffect(curInfo);
		if (effect == null)
		{
			return heros;
		}
		List<FightHero> map = FightMain.Instance.mapHeros;
		SkillRangeInfoData range = data.GetAttackRange(effect);
		HurtShape shape = range.GetHurtShape();
		// Facing combines the effect rotation with the direction from the hero to targetPos.
		// endPosition is the shape's far point.
		Quaternion rotate = GetSkillEffectRotate(record) * GetHeroRotate(hero, targetPos);
		Vector3 position = hero.position;
		Vector3 endPosition = position + rotate * (GetSkillEffectDistance(record, position) + record.referenceOffset);
		
		if (shape == HurtShape.CIRCLE)
		{
			// Circles center on targetPos and points on the target itself when there is a target.
			// Otherwise both use the far point.
			position = targetHero != null ? targetPos : endPosition;
		}
		else if (shape == HurtShape.POINT )
		{
			position = targetHero != null ? targetHero.position : endPosition;
		}
		switch (shape)
		{
		case HurtShape.POINT:
			// A point hits only the target, and only in range unless this is a sub-skill or the
			// length is zero.
			float needDistance = effect.GetAttackRange().hurtLength * hero.GetScale();
			if (targetHero != null)
			{
				if (isSubSkill || hero == null || needDistance == 0f || hero.GetDistance(targetHero, true, true) <= needDistance)
				{
					heros.Add(targetHero);	
				}
			}
			break;
		// Falls through to CIRCLE.
		case HurtShape.CIRCLE_MINE:
			//包括我自己
		case HurtShape.CIRCLE:
			foreach (FightHero check in map)
			{
				if (check.actor != null 
					&& check.isActive 
					&& check.TestCamp(hero, range.GetHurtCamp()))
				{
					float distance = check.GetDistance(position, true);
					if (distance <= range.hurtLength * GetEffectScale())
					{
						heroDistances[check] = distance;
						heros.Add(check);
					}
				}
			}
			// Any maxNum below 999 keeps only the nearest heroes, sorted through heroDistances.
			if (range.maxNum < 999 && heros.Count > 0)
			{
				heros.Sort(SortByDistance);
				heros = heros.GetRange(0, System.Math.Min(range.maxNum, heros.Count));
			}
			break;
		case HurtShape.LINE:
			foreach (FightHero check in map)
			{
				if (check.actor != null 
					&& check.isActive 
					&& check.TestCamp(hero, range.GetHurtCamp()))
				{
					Vector3 cleanFromPostion = check.position - hero.position;
					Vector3 lineVector = endPosition - hero.position;
					// Only heroes in front count. Along the line they must be within hurtLength,
					// and across it within hurtWidth, both scaled and padded by the hero's nav
					// radius. For example, length 5, width 1, radius 0.5 and scale 1 give limits
					// of 5.5 and 1.5.
					if (Vector3.Dot(cleanFromPostion, lineVector) >= 0)
					{
						Vector3 project = Vector3.Project(cleanFromPostion, lineVector);
						Vector3 other = cleanFromPostion-project;
						if (new Vector2(project.x, project.z).magnitude < range.hurtLength * GetEffectScale() + check.navRadius)
						{
							if (new Vector2(other.x, other.z).magnitude < range.hurtWidth * GetEffectScale() + check.navRadius)
							{
								heroDistances[check] = cleanFromPostion.sqrMagnitude;
								heros.Add(check);
							}
						}
					}
				}
			}
			if (range.maxNum < 999 && heros.Count > 0)
			{
				heros.Sort(SortByDistance);
				heros = heros.GetRange(0, System.Math.Min(range.maxNum, heros.Count));
			}
			break;
		case HurtShape.SECTOR:
			foreach (FightHero check in map)
			{
				if (check.actor != null 
					&& check.isActive 
					&& check.TestCamp(hero, range.GetHurtCamp()) 
					&& check.GetDistance(position, true)<=range.hurtLength*GetEffectScale())
				{
					Vector3 targetDis = check.position - hero.position;
					Vector3 rotateDis = endPosition - hero.position;
					float targetL = Vector3.Dot(targetDis, rotateDis) >= 0 ? targetDis.magnitude : -targetDis.magnitude;
					// Widens the half-angle by the angle the hero's radius subtends. For example,
					// radius 0.5 at distance 1 adds 30 degrees. A distance of 0 adds 180, which
					// accepts the hero.
					float includeD = targetL == 0 ? 180 : Mathf.Abs(Mathf.Asin(check.navRadius / targetL) / Mathf.PI * 180);
					if (System.Math.Abs(Vector2.Angle(new Vector2(targetDis.x, targetDis.z), new Vector2(rotateDis.x, rotateDis.z))) < range.hurtWidth / 2f + includeD)
					{
						heroDistances[check] = targetDis.sqrMagnitude;
						heros.Add(check);
					}
				}
			}
			if (range.maxNum < 999 && heros.Count > 0)
			{
				heros.Sort(SortByDistance);
				heros = heros.GetRange(0, System.Math.Min(range.maxNum, heros.Count));
			}
			break;
		case HurtShape.RING_MINE:
			foreach (FightHero check in map)
			{
				if (check.actor != null 
					&& check.isActive 
					&& check.TestCamp(hero, range.GetHurtCamp()))
				{
					//考虑半径，判定距离应该考虑double
					float distance = check.GetDistance(position, true);
					// Keeps heroes at or beyond hurtWidth and within hurtLength, both scaled,
					// measured from position.
					if (distance >= range.hurtWidth * GetEffectScale() && distance <= range.hurtLength * GetEffectScale())
					{
						heroDistances[check] = distance;
						heros.Add(check);
					}
				}
			}
			if (range.maxNum < 999 && heros.Count > 0)
			{
				heros.Sort(SortByDistance);
				heros = heros.GetRange(0, System.Math.Min(range.maxNum, heros.Count));
			}
			break;
		case HurtShape.LINK:
            // Builds a chain from the target, or the caster, through up to maxNum-1 hops. Each hop
            // takes the nearest valid hero not yet in the chain within hurtLength*scale of the
            // previous link, and the chain stops early when none remain.
            FightHero curHero = targetHero != null ? targetHero : hero;
			heros.Add(curHero);//attack不能仅仅只是一个攻击者，其他情况下attack表示的是施法者，这样判定会出现问题
			List<FightHero> sorter = new List<FightHero>();
            for (int i = 0; i < range.maxNum - 1; i++)
            {
				sorter.Clear();
				heroDistances.Clear();
                foreach (FightHero check in map)
                {
                    if (check.actor != null
                        && check.isActive
						&& check.TestCamp(hero, range.GetHurtCamp()) 
                        && !heros.Contains(check))
                    {
                        float distance = check.GetDistance(curHero, false, false);
                        if (distance <= range.hurtLength * GetEffectScale())
                        {
							heroDistances[check] = distance;
							sorter.Add(check);
                        }
                    }
                }
                if (sorter.Count == 0)
                {
                    break;
                }
                sorter.Sort(SortByDistance);
				curHero = sorter[0];
                heros.Add(curHero);
            }
			break;
		}
		return heros;
	}
	
	/// <summary>
	/// Scratch distances filled by the shape queries just before sorting. SortByDistance reads it,
	/// so every hero being sorted must have an entry.
	/// </summary>
	Dictionary<FightHero, float> heroDistances = new Dictionary<FightHero, float>();
	int SortByDistance(FightHero v1, FightHero v2)
	{
		return heroDistances[v1].CompareTo(heroDistances[v2]);
	}
	
	/// <summary>
	/// Finds glass colliders with the same shape geometry as the hurt, measured from the skill's
	/// own position. Each collider's parent Glass shakes from that position with 0.6.
	/// </summary>
	void ShakeGlass(FightSkillRecordData record)
	{
		FightSkillEffectData effect = record.GetEffect(curInfo);
		if (effect == null)
		{
			return;
		}
		SkillRangeInfoData range = data.GetAttackRange(effect);
		HurtShape shape = range.GetHurtShape();
		
		Quaternion rotate = GetSkillEffectRotate(record) * GetHeroRotate();
		Vector3 position = GetSelfPostion();
		Vector3 endPosition = position + rotate * (GetSkillEffectDistance(record, position) + record.referenceOffset);
		
		if (shape == HurtShape.CIRCLE)
		{
			position = targetHero != null ? targetPos : endPosition;
		}
		else if (shape == HurtShape.POINT)
		{
			position = targetHero != null ? targetHero.position : endPosition;
		}
		List<Collider> heros = new List<Collider>();
		switch (shape)
		{
		case HurtShape.POINT:
			// A point uses a fixed radius of 1, scaled.
			heros.AddRange(Physics.OverlapSphere(position, 1f * GetEffectScale(), 1 << Scene.glassColliderLayer));
			break;
		case HurtShape.CIRCLE_MINE:
		case HurtShape.CIRCLE:
			heros.AddRange(Physics.OverlapSphere(position, range.hurtLength * GetEffectScale(), 1 << Scene.glassColliderLayer));
			break;
		case HurtShape.LINE:
			Collider[] collider = Physics.OverlapSphere(position, range.hurtLength  * GetEffectScale(), 1 << Scene.glassColliderLayer);
			foreach (Collider enemy in collider)
			{
				Vector3 targetDis = enemy.transform.position - position;
				Vector3 rotateDis = endPosition - position;
				if (Vector3.Dot(targetDis, rotateDis) >= 0)
				{
					Vector3 project = Vector3.Project(targetDis, rotateDis);
					Vector3 other = targetDis - project;
					if (new Vector2(project.x, project.z).magnitude < range.hurtLength * GetEffectScale())
					{
						if (new Vector2(other.x, other.z).magnitude < range.hurtWidth * GetEffectScale())
						{
							heros.Add(enemy);
						}
					}
				}
			}
			break;
		case HurtShape.SECTOR:
			collider = Physics.OverlapSphere(position, range.hurtLength * GetEffectScale(), 1 << Scene.glassColliderLayer);
			foreach (Collider enemy in collider)
			{
				Vector3 targetDis = enemy.transform.position - position;
				Vector3 rotateDis = endPosition - position;
				if (Mathf.Abs(Vector2.Angle(new Vector2(targetDis.x, targetDis.z), new Vector2(rotateDis.x, rotateDis.z))) < range.hurtWidth / 2f)
				{
					heros.Add(enemy);
				}
			}
			break;
		case HurtShape.RING_MINE:
			// The ring checks only the inner bound here; the outer bound comes from the overlap
			// sphere.
			collider = Physics.OverlapSphere(position, range.hurtLength * GetEffectScale(), 1 << Scene.glassColliderLayer);
			foreach (Collider enemy in collider)
			{
				float distance = (enemy.transform.position - position).magnitude;
				if (distance >= range.hurtWidth * GetEffectScale())
				{
					heros.Add(enemy);
				}
			}
			break;
		case HurtShape.LINK:
			break;
		}
		foreach (Collider hero in heros)
		{
			Glass glass = hero.transform.parent.GetComponent<Glass>();
			glass.StartShake(position, 0.6f);
		}
	}
	
	/// <summary>
	/// Every particle is tracked, but only halt-able ones are registered for destruction by
	/// HaltMagics.
	/// </summary>
	void AddMagic(ParticleFollow magic, bool haltAble)
	{
		magics.Add(magic);
		if (haltAble)
		{
			haltAbleMagics.Add(magic);
		}
	}
	
	
	/// <summary>
	/// Passed to BombScreen.Create as a callback. It drops the scene alpha to 0 once the bomb
	/// effect calls it.
	/// </summary>
	void HideMap()
	{
		FightMain.Instance.ground.alpha.End();
		FightMain.Instance.ground.alpha.SetSceneAlpha(0f);
	}
	
	void ClearScreen(bool isHalt=false)
	{
		// Only the last clearing angry skill restores alpha to 1, from its current value. The
		// restore is instant on halt and takes 1 otherwise. For example, with two overlapping
		// angry skills, only the second to clear restores it.
		angryNum--;
		if (angryNum == 0)
		{
			FightMain.Instance.ground.alpha.StartAnim(FightMain.Instance.ground.alpha.alpha, 1f, isHalt?0f:1f);
		}
	}
	
	/// <summary>
	/// Destroys only bullets from this skill's sub-skills that are still waiting on their delayed
	/// start. Bullets already in flight continue.
	/// </summary>
	void HaltNoShootBullet()
	{
		foreach (FightBullet bullet in FightMain.Instance.bullets)
		{
			if (!bullet.isDestory)
			{
				if (bullet.skill.parentSkill == this)
				{
					if (bullet.IsDelay())
					{
						bullet.Destory();
					}
				}
			}
		}
	}
	
	
	void HaltMagics()
	{
		// Fades each halt-able particle over 1 and drops it from magics, then removes bullets that
		// have not been shot yet.
		foreach (ParticleFollow magic in haltAbleMagics)
		{
			magic.Destory(1f);
			magics.Remove(magic);
		}
		haltAbleMagics.Clear();
		HaltNoShootBullet();
	}

}
