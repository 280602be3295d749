/*
 * Runs a skill's projectile. The constructor makes it the skill's current bullet. Start registers
 * it in FightMain's bullet list, fixes its end point and spawns its particle. After an optional
 * delay, Update moves the particle toward that point. A NORMAL bullet homes on its target and
 * fires the skill on arrival. A LINK bullet hits and hops to the nearest unhit hero. Other types
 * sweep for heroes, where THOUGHT pierces and BLOCK stops at the first, and shake glass colliders
 * along the way. Destory unlinks the bullet from its skill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


//子弹
public class FightBullet
{

    //爆炸类型
    public BulletHitType type;

    //特效
    public ParticleFollow particle;

    //目标英雄
    public FightHero hero;
    /// <summary>
    /// The hero that NORMAL and LINK bullets home on. hero is the shooter, used for camp tests and
    /// scale.
    /// </summary>
    public FightHero targetHero;

    /// <summary>
    /// LINK bullets take their hop limit, hop range and camp from this.
    /// </summary>
    public SkillRangeInfoData bulletRangeData;
    public bool effectBinding;

    public Vector3 startDeltaPos = Vector3.zero;
    public Vector3 startDeltaAngle = Vector3.zero;

    public float rotateSpeed = 1f;

    /// <summary>
    /// Sweep types take their camp filter from this.
    /// </summary>
    public SkillRangeInfoData rangeData;

    public FightSkillRecordData record;

    public Transform startTransform;
    public Vector3 startPosition;
    public Quaternion startRotate;
    public float speed;
    public float distance;
    public float delayStart;
    public string assetId;
    public float angle;
    /// <summary>
    /// Measured with Unity Time.time, not the fight clock.
    /// </summary>
    private float startTime;
    public Vector3 endPos;
    public int count;

    private bool mIsStart;
    public bool isStart
    {
        get
        {
            return mIsStart;
        }
    }

    //是否被销毁
    public bool isDestory;

    //命中英雄列表
    public List<FightHero> hitHeros = new List<FightHero>();

    //技能
    public FightSkill skill;

    public FightBullet(FightSkill skill)
    {
        // Destory clears this back-link only if the skill still points at this bullet.
        this.skill = skill;
        this.skill.bullet = this;
    }

    //开始
    public void Start()
    {
        FightMain.Instance.bullets.Add(this);
        mIsStart = true;
        //发射方向
        if (type != BulletHitType.NORMAL)
        {
            // Fixed end point: the start position plus distance along forward, turned by
            // startRotate and then by angle degrees around up. Example: identity rotation, angle 0
            // and distance 10 give 10 units along world forward.
            endPos = (startTransform != null ? startTransform.position : startPosition) + startRotate * Quaternion.AngleAxis(angle, Vector3.up) * (Vector3.forward * distance);
        }
        else
        {
            // A NORMAL bullet with no target is destroyed before any particle exists.
            // DestoryGameObject copes because it checks for a null particle.
            if (targetHero == null || targetHero.actor == null)
            {
                Destory();
                return;
            }
            endPos = GetHeroHitPosition(targetHero);
        }
        CreateGameObject();
        // The delay and the speed-up are both timed from here.
        startTime = Time.time;
    }

    //结束
    public void End()
    {
        // The skill starts before Destory, which nulls the skill reference.
        skill.Start();
        Destory();
    }

    //创建游戏对象
    public void CreateGameObject()
    {
        particle = ParticleObjMgr.Instance.CreateParticleFollow(assetId, false);
        // With a start transform the particle is attached with offsets. Otherwise it is placed at
        // startPosition plus startDeltaPos.
        if (startTransform != null)
        {
            particle.SetTarget(startTransform, startDeltaPos, startDeltaAngle, effectBinding);
        }
        else
        {
            particle.transform.position = startPosition + startDeltaPos;
        }
        particle.gameObject.SetActive(true);
        if (hero != null && hero.actor != null)
        {
            particle.Scale(hero.actor.GetScale());
        }
        particle.Play(-1f);
    }

    //销毁游戏对象
    public void DestoryGameObject()
    {
        if (particle != null)
        {
            particle.Destory(1f);
        }
    }

    //销毁
    public void Destory()
    {
        mIsStart = false;
        DestoryGameObject();
        isDestory = true;
        if (skill != null)
        {
            if (skill.bullet == this)
            {
                skill.bullet = null;
            }
            skill = null;
        }
    }

    //更新
    public void Update()
    {
        UpdatePosition();
    }

    //是否仍在延迟中
    public bool IsDelay()
    {
        return Time.time - startTime <= delayStart;
    }

    //取得英雄被击中位置
    public Vector3 GetHeroHitPosition(FightHero v)
    {
        return v.actor.TryGetBody(record.referenceBody).position;
    }

    //更新位置
    public void UpdatePosition()
    {
        if (!mIsStart)
        {
            return;
        }
        if (IsDelay())
        {
            return;
        }

        //命中角色
        if (type == BulletHitType.NORMAL || type == BulletHitType.LINK)
        {
            if (targetHero != null && targetHero.actor != null)
            {
                // Homing bullets refresh the end point each frame to follow a moving target.
                endPos = GetHeroHitPosition(targetHero);
            }
        }

        //射出加速度
        if (Time.time - startTime > 2)
        {
            speed *= 1.05f;
        }

        //移动
        particle.targetTransform = null;
        particle.transform.position = Vector3.MoveTowards(particle.transform.position, endPos, speed * Time.deltaTime);
        if (endPos != particle.transform.position)
        {
            // The turn step grows with speed, so faster bullets turn sharper.
            particle.transform.rotation = Quaternion.RotateTowards(particle.transform.rotation, Quaternion.LookRotation(endPos - particle.transform.position), speed * rotateSpeed * Time.deltaTime * 20);
        }

        //伤害判定
        if (type == BulletHitType.NORMAL)
        {
            // MoveTowards lands exactly on endPos once the step covers the rest of the way, so the
            // equality test becomes true.
            if (particle.transform.position == endPos)
            {
                End();
            }
        }
        else if (type == BulletHitType.LINK)
        {


            if (particle.transform.position == endPos)
            {
                //先处理当前英雄
                skill.CloneSkill(targetHero).Start();
                hitHeros.Add(targetHero);
                count++;
                //处理弹射
                FightHero next = null;
                // A hop is searched only while count < maxNum - 1. With maxNum 3, the first hit
                // (count 1) hops and the second (count 2) ends the chain.
                if (count < bulletRangeData.maxNum - 1)
                {
                    float nextDis = bulletRangeData.hurtLength * hero.GetEffectScale();
                    foreach (FightHero v in FightMain.Instance.mapHeros)
                    {
                        if (v.actor != null && v.isActive && v.TestCamp(hero, bulletRangeData.GetHurtCamp()) && !hitHeros.Contains(v))
                        {
                            float dis = v.GetDistance(targetHero, false, false);
                            // A strict less-than against a shrinking bound keeps the nearest
                            // eligible hero within hurtLength × the shooter's scale of the last
                            // target.
                            if (dis < nextDis)
                            {
                                next = v;
                                nextDis = dis;
                            }
                        }
                    }
                }
                if (next == null)
                {
                    Destory();
                }
                else
                {
                    targetHero = next;
                }
            }
        }
        else
        {
            //击中检测
            foreach (FightHero v in FightMain.Instance.mapHeros)
            {
                ShakeGlass();
                if (v.TestCamp(hero, rangeData.GetHurtCamp()) && v.isActive && CheckBullet(v) && !hitHeros.Contains(v))
                {

                    if (type == BulletHitType.THOUGHT)
                    {
                        // A piercing bullet starts a cloned skill once per hero and keeps flying.
                        FightSkill newSkill = skill.CloneSkill(v);
                        newSkill.isBulletRange = true;
                        newSkill.Start();
                        hitHeros.Add(v);
                    }
                    else if (type == BulletHitType.BLOCK)
                    {
                        // A blocking bullet fires at the first hero it meets and stops.
                        End();
                        return;
                    }


                }
            }
            //越过到达目标点销毁
            if (mIsStart && particle.transform.position == endPos)
            {
                Destory();
                return;
            }
        }

    }

    //检测
    public bool CheckBullet(FightHero v)
    {
        // Without a collider, a hero within half the shooter's scale counts as hit. With one, a
        // 10-unit upward ray from 2 units below the hero must hit the collider.
        float scale = hero != null ? hero.GetEffectScale() : 1;
        Collider col = particle.GetComponentInChildren<Collider>();
        //没有碰撞体只判断距离
        if (col == null)
        {
            return v.GetDistance(particle.transform.position, true) <= scale * 0.5f;
        }
        //有碰撞体由光线扫描出来判断
        //光线
        Debug.DrawRay(v.position + Vector3.down * 2, Vector3.up);
        RaycastHit hit;
        return col.Raycast(new Ray(v.position + Vector3.down * 2, Vector3.up), out hit, 10f);
    }

    //震碎玻璃
    public void ShakeGlass()
    {
        //计算效果范围
        float scale = hero != null ? hero.GetEffectScale() : 1;
        Collider col = particle.GetComponentInChildren<Collider>();
        if (col is BoxCollider)
        {
            // The sphere radius comes from the collider: half the box diagonal, the sphere or
            // capsule radius, or 0.5, each times the shooter's scale. Example: a box of size
            // (2,2,1) gives 1.5.
            scale *= (col as BoxCollider).size.magnitude / 2;
        }
        else if (col is SphereCollider)
        {
            scale *= (col as SphereCollider).radius;
        }
        else if (col is CapsuleCollider)
        {
            scale *= (col as CapsuleCollider).radius;
        }
        else
        {
            scale *= 0.5f;
        }
        List<Collider> cols = new List<Collider>();
        // The layer mask selects only the glass collider layer.
        cols.AddRange(Physics.OverlapSphere(particle.transform.position, scale, 1 << Scene.glassColliderLayer));
        foreach (Collider c in cols)
        {
            // The Glass component is looked up on the parent of each collider found.
            Glass g = c.transform.parent.GetComponent<Glass>();
            g.StartShake(particle.transform.position, 0.6f, 1f);
        }

    }

}
