using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The running battle. Begin builds it for a mode: the player's formation against the stage's
/// scenes and monster waves (STAGE, TIME, BOSS, TOWER) or against another player's formation
/// (ARENA, BLOOD, COMBAT). Every frame it ticks the heroes, skills and bullets, calls in waves,
/// and decides the end, which it reports with the mode's end request and shows.
/// </summary>
public class FightMain : MonoBehaviour
{
    public const int PLAYER_CAMP = 0;
    public const int ENEMY_CAMP = 1;
    /// <summary>
    /// Where a level has no marker for a wave, waves stand this far apart along +x from the
    /// player's start, facing it.
    /// </summary>
    public const float WAVE_SPACING = 8f;
    /// <summary>
    /// How far the battle camera stands from the player's heroes (SceneCamera's visibleDistance).
    /// </summary>
    public const float CAMERA_DISTANCE = 8f;
    /// <summary>
    /// Width and depth of the flat ground box the player taps (the levels' terrain has a collider
    /// only outside play mode).
    /// </summary>
    public const float GROUND_SIZE = 1000f;

    public static FightMain Instance;
    public static bool preLoadEffect;

    public BattleMode modeId;
    public UserStageData stageInfo;
    public UserTowerData towerInfo;
    public Profile enemyProfile;
    public UserFriendData friendData;
    /// <summary>
    /// The helper friend as a profile (its user and its one hero).
    /// </summary>
    public Profile friend;
    public int treaNum;

    public List<FightHero> mapHeros = new List<FightHero>();
    public List<FightSkill> skills = new List<FightSkill>();
    public List<FightBullet> bullets = new List<FightBullet>();
    public FightGroup group;
    public FightGroup enemyGroup;
    public FightGroup friendGroup;
    public FightHero curBoss;
    public EntityE battleCamera;
    public Ground ground = new Ground();
    public Scene scene;
    /// <summary>
    /// The skill being ticked, so a summon it makes knows its side.
    /// </summary>
    public FightSkill tickSkill;

    public float time;
    public float leftTimeLimit = float.NaN;
    public bool isStop = true;
    public bool isWin;
    public bool isEnd;
    public bool isGuiding;
    public int gold;
    public int exp;
    public int spirit;
    public int score;
    /// <summary>
    /// Damage the player's side has dealt (the world boss result).
    /// </summary>
    public float damage;

    private List<SceneInfoData> mScenes = new List<SceneInfoData>();
    private int mSceneIndex;
    private List<SceneMapInfoData> mPending = new List<SceneMapInfoData>();
    private Dictionary<SceneMapInfoData, FightGroup> mSpawned = new Dictionary<SceneMapInfoData, FightGroup>();
    private float mExtraTime;
    private int mStartUICount;

    #region 开始
    public static IEnumerator Begin(BattleMode mode)
    {
        return Run(mode, null, null, 0, null, null);
    }

    public static IEnumerator Begin(BattleMode mode, UserStageData stage, UserFriendData friend, int treaNum = 0)
    {
        return Run(mode, stage, friend, treaNum, null, null);
    }

    public static IEnumerator Begin(BattleMode mode, UserTowerData tower)
    {
        return Run(mode, null, null, 0, tower, null);
    }

    public static IEnumerator Begin(BattleMode mode, Profile enemy)
    {
        return Run(mode, null, null, 0, null, enemy);
    }

    static IEnumerator Run(BattleMode mode, UserStageData stage, UserFriendData friend, int treaNum, UserTowerData tower, Profile enemy)
    {
        if (Instance != null)
            Instance.Dispose();
        FightMain main = new GameObject("FightMain").AddComponent<FightMain>();
        main.modeId = mode;
        main.stageInfo = stage;
        main.friendData = friend;
        main.treaNum = treaNum;
        main.towerInfo = tower;
        main.enemyProfile = enemy;
        if (mode == BattleMode.BOSS)
        {
            main.stageInfo = new UserStageData();
            main.stageInfo.stageId = Profile.Instance.boss.stageId;
        }
        // BattleUI goes on top of the screens the battle was started from; they come back when
        // it closes (OpenBeforeUI).
        main.mStartUICount = UIManager.UIBaseList.Count;
        main.CreateCamera();
        main.CreateGround();
        main.InitData();
        yield break;
    }

    void Awake()
    {
        Instance = this;
    }

    void CreateCamera()
    {
        GameObject go = new GameObject("BattleCamera");
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        battleCamera = go.AddComponent<EntityE>();
        go.transform.parent = transform;
    }

    void CreateGround()
    {
        GameObject go = new GameObject("Ground");
        go.transform.parent = transform;
        ground.collider = go.AddComponent<BoxCollider>();
        ground.collider.size = new Vector3(GROUND_SIZE, 0f, GROUND_SIZE);
    }

    /// <summary>
    /// (Re)starts the fight of stageInfo (or the tower floor, or the PVP enemy) from the beginning.
    /// </summary>
    public void InitData()
    {
        Clear();
        BattleUI.pvpMode = IsPVP();
        if (BattleUI.Instance == null)
            UIManager.Open<BattleUI>();
        else
            BattleUI.Instance.Show();
        BattleUI ui = BattleUI.Instance;

        mScenes.Clear();
        if (stageInfo != null)
        {
            mScenes.AddRange(stageInfo.GetInfo().GetScenes());
            int maxTime = stageInfo.GetInfo().maxTime;
            leftTimeLimit = maxTime > 0 ? maxTime : float.NaN;
        }
        else if (towerInfo != null)
        {
            mScenes.Add(StaticData.Instance.SceneInfoDataDictionary[int.Parse(towerInfo.GetInfo().sceneId)]);
        }

        if (mScenes.Count > 0)
            StartScene(0);
        group = CreateGroup(Profile.Instance, PLAYER_CAMP, GetStart(), Vector3.right);
        List<FightHero> others = new List<FightHero>();
        if (IsPVP())
        {
            enemyGroup = CreateGroup(enemyProfile, ENEMY_CAMP, Vector3.right * WAVE_SPACING, Vector3.left);
            others.AddRange(enemyGroup.children);
        }
        if (friendData != null)
        {
            UserHeroDataBase helper = new UserHeroDataBase();
            helper.id = friendData.heroId;
            helper.heroId = friendData.heroId;
            helper.level = friendData.heroLevel;
            friend = Profile.CreateFriendProfile(friendData, new UADataBase(), helper, new List<UserEquipDataBase>(), new List<UserSkillDataBase>());
            FightHeroData data = new FightHeroData();
            data.CopyFrom(friend.userHero[0], true);
            friendGroup = new FightGroup();
            friendGroup.Add(new FightHero(data, PLAYER_CAMP));
            others.AddRange(friendGroup.children);
        }

        if (stageInfo != null && modeId != BattleMode.BOSS)
            ui.SetData(stageInfo, modeId);
        else if (towerInfo != null)
            ui.SetData(towerInfo);
        ui.SetHeroData(group.children, others);
        ui.SetAngerData(group.angrySkill, enemyGroup != null ? enemyGroup.angrySkill : null);
        if (IsPVP())
            ui.SetUserData(Profile.Instance.user, enemyProfile.user);
        if (ui.bossHpBar != null)
            ui.bossHpBar.SetBossHpBarVisible(false, false);
        if (ui.autoSkillToggle != null)
            ui.autoSkillToggle.selected = Profile.Instance.localConfig.AUTO_BATTLE;
        if (ui.anger != null && ui.anger.btnListener != null)
        {
            ui.anger.btnListener.onClick -= OnAngerClick;
            ui.anger.btnListener.onClick += OnAngerClick;
        }
        if (ui.summonHeadListener != null)
        {
            ui.summonHeadListener.onClick -= OnSummonClick;
            ui.summonHeadListener.onClick += OnSummonClick;
        }
        RefreshVipLighting();
        isStop = false;
    }

    /// <summary>
    /// One side from a profile's formation for this mode: its heroes in a row across dir at start
    /// with the formation's and their passive skills' buffs, and its musou skill.
    /// </summary>
    FightGroup CreateGroup(Profile profile, int camp, Vector3 start, Vector3 dir)
    {
        FightGroup g = new FightGroup();
        UserFormationData formation = profile.GetCurFormation(modeId);
        if (formation == null && profile.userFormation.Count > 0)
            formation = profile.userFormation[0];
        if (formation == null)
            return g;
        formation.CaluFriendBuffs();
        foreach (int id in new int[] { formation.heroId_1, formation.heroId_2, formation.heroId_3 })
        {
            UserHeroData userHero = id == 0 ? null : profile.GetHeroById(id);
            if (userHero == null)
                continue;
            FightHeroData data = new FightHeroData();
            data.CopyFrom(userHero, true);
            g.Add(new FightHero(data, camp));
        }
        SkillInfoData musou;
        if (formation.musouSkill != 0 && StaticData.Instance.SkillInfoDataDictionary.TryGetValue(formation.musouSkill, out musou))
        {
            g.angrySkill = new FightSkillData();
            g.angrySkill.InitData(null, musou);
            g.angrySkill.group = g;
        }
        Quaternion rotate = Quaternion.LookRotation(dir);
        for (int i = 0; i < g.children.Count; i++)
        {
            FightHero hero = g.children[i];
            mapHeros.Add(hero);
            hero.CreateActor(start + rotate * new Vector3(i - (g.children.Count - 1) / 2f, 0f, 0f), rotate);
            hero.AddMapBuffs();
        }
        return g;
    }
    #endregion

    #region 场景
    void StartScene(int index)
    {
        mSceneIndex = index;
        SceneInfoData info = mScenes[index];
        LoadScene(info.background);
        mPending = new List<SceneMapInfoData>(info.GetGroups());
        mSpawned.Clear();
    }

    /// <summary>
    /// Loads the level through Scene when its data exists under Map/Scenes; without it the fight
    /// runs on open ground.
    /// </summary>
    void LoadScene(string name)
    {
        if (scene != null && scene.sceneName == name)
            return;
        if (scene != null)
        {
            scene.Dispose();
            Destroy(scene.gameObject);
            scene = null;
        }
        if (string.IsNullOrEmpty(name) || !(Assets.Load("Map/Scenes/" + name + "/config") is TextAsset))
            return;
        scene = new GameObject(name).AddComponent<Scene>();
        scene.autoStart = false;
        scene.sceneName = name;
        scene.Initialize();
    }

    /// <summary>
    /// A wave comes when the waves it follows (preMonsterGroupId) are all spawned and their
    /// fighting members dead (chests need not be broken).
    /// </summary>
    void SpawnWaves()
    {
        if (mScenes.Count == 0)
            return;
        List<SceneMapInfoData> all = mScenes[mSceneIndex].GetGroups();
        foreach (SceneMapInfoData map in mPending.ToArray())
        {
            bool ready = true;
            if (map.preMonsterGroupId != 0)
            {
                foreach (SceneMapInfoData prev in map.GetPrevMonsters())
                {
                    FightGroup g;
                    if (all.Contains(prev) && (!mSpawned.TryGetValue(prev, out g) || g.children.Exists(h => !h.isDie && h.type != HeroType.TREA)))
                        ready = false;
                }
            }
            if (ready)
            {
                mPending.Remove(map);
                mSpawned[map] = SpawnGroup(map, all.IndexOf(map));
            }
        }
    }

    FightGroup SpawnGroup(SceneMapInfoData map, int index)
    {
        FightGroup g = new FightGroup();
        Vector3 pos = GetStart() + new Vector3(WAVE_SPACING * (index + 1), 0f, 0f);
        Quaternion rotate = Quaternion.LookRotation(Vector3.left);
        MarkerData marker = GetMarker(map.refreshPosition);
        if (marker != null)
        {
            pos = marker.position;
            rotate = marker.rotation;
        }
        // Each row brings monsterNum of its monster (at least one).
        List<MonsterGroupInfoData> monsters = new List<MonsterGroupInfoData>();
        foreach (MonsterGroupInfoData row in map.GetMonsters())
        {
            for (int n = 0; n < Mathf.Max(1, row.monsterNum); n++)
                monsters.Add(row);
        }
        for (int i = 0; i < monsters.Count; i++)
        {
            FightHeroData data = new FightHeroData();
            data.CopyFrom(monsters[i]);
            FightHero hero = new FightHero(data, ENEMY_CAMP);
            if (modeId == BattleMode.BOSS && data.isWorldBoss)
                hero.health = data.maxHealth * Profile.Instance.boss.hpPercent / 100f;
            g.Add(hero);
            mapHeros.Add(hero);
            hero.CreateActor(pos + rotate * new Vector3(i - (monsters.Count - 1) / 2f, 0f, 0f), rotate);
        }
        return g;
    }

    /// <summary>
    /// The level's marker of that id: a wave comes at its refreshPosition marker, the player's side
    /// starts at marker 0.
    /// </summary>
    MarkerData GetMarker(int id)
    {
        return scene != null && scene.markers != null ? scene.markers.Find(m => m.id == id) : null;
    }

    Vector3 GetStart()
    {
        MarkerData marker = GetMarker(0);
        return marker != null ? marker.position : Vector3.zero;
    }

    /// <summary>
    /// A scene is cleared when its key monster (keyMonsterId) is dead, or else when every wave has
    /// come and all its fighting monsters are dead (chests need not be broken).
    /// </summary>
    bool IsSceneClear()
    {
        SceneInfoData info = mScenes[mSceneIndex];
        bool allDead = mPending.Count == 0;
        foreach (FightGroup g in mSpawned.Values)
        {
            foreach (FightHero hero in g.children)
            {
                if (info.keyMonsterId != 0 && hero.data.id == info.keyMonsterId && hero.isDie)
                    return true;
                if (!hero.isDie && hero.type != HeroType.TREA)
                    allDead = false;
            }
        }
        return allDead;
    }
    #endregion

    #region 帧
    void Update()
    {
        ground.Update(Time.deltaTime);
        if (isStop)
            return;
        time += Time.deltaTime;
        UpdateTouch();
        if (stageInfo != null && stageInfo.GetInfo().maxTime > 0)
            leftTimeLimit = stageInfo.GetInfo().maxTime + mExtraTime - time;

        foreach (FightHero hero in mapHeros.ToArray())
            hero.Update();
        foreach (FightSkill skill in skills.ToArray())
        {
            if (skill.isStart)
            {
                tickSkill = skill;
                skill.Tick();
            }
        }
        tickSkill = null;
        skills.RemoveAll(s => !s.isStart);
        foreach (FightBullet bullet in bullets.ToArray())
        {
            if (!bullet.isDestory)
                bullet.Update();
        }
        bullets.RemoveAll(b => b.isDestory);

        // The fallen leave the field after HERO_DELAY_TIME.
        foreach (FightHero hero in mapHeros.ToArray())
        {
            if (hero.isDie && time - hero.dieTime >= FightHeroData.HERO_DELAY_TIME)
            {
                hero.Dispose();
                mapHeros.Remove(hero);
            }
        }
        UseAngrySkill(group, IsAuto());
        UseAngrySkill(enemyGroup, true);
        UpdateBoss();
        SpawnWaves();
        CheckEnd();
    }

    void LateUpdate()
    {
        // The camera looks down at the player's side at the level's camera angle.
        if (battleCamera == null || group == null)
            return;
        Vector3 angle = scene != null ? scene.cameraAngle : new Vector3(42, 0, 0);
        Quaternion rotate = Quaternion.Euler(angle);
        battleCamera.transform.rotation = rotate;
        battleCamera.transform.position = group.GetCenterPosition() - rotate * Vector3.forward * CAMERA_DISTANCE;
    }

    /// <summary>
    /// A touch let go on the field, not over the UI, taps what the battle camera sees under it: the
    /// nearest actor that takes taps (onHitActor), else the ground (onHitGround).
    /// </summary>
    void UpdateTouch()
    {
        RaycastHit hit;
        if (!Function.TouchEnd() || UICamera.Raycast(Input.mousePosition, out hit))
            return;
        Ray ray = battleCamera.camera.ScreenPointToRay(Input.mousePosition);
        FightHero target = null;
        float nearest = float.MaxValue;
        foreach (FightHero hero in mapHeros)
        {
            if (hero.actor != null && hero.actor.IsAcceptMouseHit && hero.actor.boxCollider != null
                && hero.actor.boxCollider.Raycast(ray, out hit, nearest))
            {
                nearest = hit.distance;
                target = hero;
            }
        }
        if (target != null)
            onHitActor(target);
        else if (ground.collider.Raycast(ray, out hit, float.MaxValue))
            onHitGround(hit.point);
    }

    /// <summary>
    /// Fires a group's musou skill once it is charged and asked for (a tap on the rage orb) or
    /// allowed automatically.
    /// </summary>
    void UseAngrySkill(FightGroup g, bool auto)
    {
        if (g == null || g.angrySkill == null || !g.angrySkill.IsUseAble() || !(auto || g.needUseAngrySkill) || g.lead == null)
            return;
        FightHero target = g.targetHero != null && g.targetHero.isActive ? g.targetHero : g.lead.targetHero;
        if (target == null || !target.isActive)
            target = FindNearestEnemy(g.lead, g.lead.camp, 0f, true, true);
        if (target == null)
            return;
        FightSkill skill = new FightSkill(null, g.angrySkill);
        skill.group = g;
        skill.targetHero = target;
        g.angry = 0;
        g.needUseAngrySkill = false;
        skill.Start();
    }

    void UpdateBoss()
    {
        BattleUI ui = BattleUI.Instance;
        if (curBoss == null)
        {
            curBoss = mapHeros.Find(h => h.isActive && h.camp != PLAYER_CAMP && (h.data.isBoss || h.data.isWorldBoss));
            if (curBoss != null && ui != null && ui.bossHpBar != null)
                ui.bossHpBar.SetBossHpBarVisible(true, true);
        }
        if (curBoss != null && ui != null && ui.bossHpBar != null)
        {
            ui.bossHpBar.SetBossHpBarValue(Mathf.Max(0, Mathf.CeilToInt(curBoss.health)), (int)curBoss.data.maxHealth, false);
            if (curBoss.isDie)
                ui.bossHpBar.SetBossHpBarVisible(false, true);
        }
    }

    /// <summary>
    /// The player's side loses when all its heroes (and the called-in helper) are dead; a PVP fight
    /// is won when the enemy formation is dead, a stage when its last scene is cleared. At the time
    /// limit a TIME stage is won with the scene's score reached, a world boss fight ends, and any
    /// other fight is lost.
    /// </summary>
    void CheckEnd()
    {
        if (group.IsAllDie() && (friendGroup == null || !friendGroup.IsSummon() || friendGroup.IsAllDie()))
        {
            End(false);
            return;
        }
        if (IsPVP())
        {
            if (enemyGroup.IsAllDie())
                End(true);
            return;
        }
        if (!float.IsNaN(leftTimeLimit) && leftTimeLimit <= 0)
        {
            End(modeId == BattleMode.TIME && mScenes.Count > 0 && score >= mScenes[mSceneIndex].score);
            return;
        }
        if (mScenes.Count > 0 && IsSceneClear())
        {
            if (mSceneIndex + 1 < mScenes.Count)
                StartScene(mSceneIndex + 1);
            else
                End(true);
        }
    }
    #endregion

    #region 事件
    public void OnDamage(FightHero hero, int v)
    {
        if (hero.camp != PLAYER_CAMP)
            damage += v;
    }

    /// <summary>
    /// A fallen monster adds its gold, exp, spirit and score to the fight's rewards.
    /// </summary>
    public void OnHeroDie(FightHero hero, FightHero killer)
    {
        BattleUI ui = BattleUI.Instance;
        MonsterInfoData monster = hero.data.monsterInfo;
        if (hero.camp != PLAYER_CAMP && monster != null)
        {
            gold += monster.gold;
            exp += monster.exp;
            spirit += monster.spirit;
            score += monster.score;
            if (ui != null && modeId == BattleMode.STAGE && stageInfo.adventureID == 0)
                ui.SetGold(gold);
            else if (ui != null && modeId == BattleMode.TIME)
                ui.SetScore(score);
        }
        if (hero.camp == PLAYER_CAMP && ui != null)
        {
            BattleSkillUI skillUI = ui.GetSkillUI(hero);
            if (skillUI != null)
                skillUI.Die();
        }
    }

    /// <summary>
    /// A tap on the ground: the player's heroes walk there and drop their targets.
    /// </summary>
    public void onHitGround(Vector3 pos)
    {
        if (isStop)
            return;
        group.targetHero = null;
        foreach (FightHero hero in group.children)
        {
            if (hero.isDie)
                continue;
            hero.targetHero = null;
            hero.moveTarget = pos;
        }
    }

    /// <summary>
    /// A tap on an enemy (or chest): the player's heroes turn on it at once.
    /// </summary>
    public void onHitActor(FightHero target)
    {
        if (isStop || target == null || target.camp == PLAYER_CAMP || !target.isActive)
            return;
        group.SetBattleTarget(target, true, true);
    }

    void OnAngerClick(GameObject go)
    {
        if (!isStop && group.angrySkill != null && group.angrySkill.IsUseAble())
            group.needUseAngrySkill = true;
    }

    /// <summary>
    /// A tap on the helper's head calls the friend's hero in next to the player's heroes.
    /// </summary>
    void OnSummonClick(GameObject go)
    {
        if (isStop || friendGroup == null || friendGroup.IsSummon() || group.lead == null)
            return;
        // The guide stops the time while it points at the head; the summon lets it run again.
        Time.timeScale = 1;
        friendGroup.summonTime = time;
        FightHero hero = friendGroup.children[0];
        mapHeros.Add(hero);
        hero.CreateActor(group.lead.position + group.lead.rotation * Vector3.back, group.lead.rotation);
    }
    #endregion

    #region 查询
    public bool IsPVP()
    {
        return modeId == BattleMode.ARENA || modeId == BattleMode.BLOOD || modeId == BattleMode.COMBAT;
    }

    public bool IsAuto()
    {
        BattleUI ui = BattleUI.Instance;
        return ui != null && ui.autoSkillToggle != null && ui.autoSkillToggle.selected;
    }

    /// <summary>
    /// Active skills go off by themselves in auto battle or with the AUTO_SKILL setting.
    /// </summary>
    public bool IsAutoSkill()
    {
        return IsAuto() || Profile.Instance.localConfig.AUTO_SKILL;
    }

    public StageInfoType GetStageType()
    {
        return stageInfo.GetInfo().GetStageType();
    }

    /// <summary>
    /// Stars left as a fraction: 3 at the start, one less at each of the stage's star times
    /// (starTime1..3 in rising order, 0 for none), falling evenly in between.
    /// </summary>
    public float GetStarNumF()
    {
        StageInfoData info = stageInfo.GetInfo();
        List<int> limits = new List<int> { info.starTime1, info.starTime2, info.starTime3 };
        limits.RemoveAll(t => t <= 0);
        limits.Sort();
        float prev = 0;
        for (int i = 0; i < limits.Count; i++)
        {
            if (time < limits[i])
                return 3 - i - (time - prev) / (limits[i] - prev);
            prev = limits[i];
        }
        return 3 - limits.Count;
    }

    /// <summary>
    /// Stars of a won stage: the ones still lit, at least 1.
    /// </summary>
    public int GetStarNum()
    {
        return Mathf.Max(1, Mathf.CeilToInt(GetStarNumF()));
    }

    /// <summary>
    /// Nearest living enemy of camp to hero (edge to edge) within distance; allMap or a distance of
    /// 0 looks over the whole field. Chests are not sought: they break when tapped (onHitActor).
    /// </summary>
    public FightHero FindNearestEnemy(FightHero hero, int camp, float distance, bool checkActive, bool allMap)
    {
        FightHero best = null;
        float min = allMap || distance <= 0 ? float.MaxValue : distance;
        foreach (FightHero other in mapHeros)
        {
            if (other.camp == camp || !other.isActive || other.type == HeroType.TREA)
                continue;
            float d = hero.GetDistance(other, true, true);
            if (d <= min)
            {
                min = d;
                best = other;
            }
        }
        return best;
    }

    /// <summary>
    /// An item that adds instance time lengthens the time limit.
    /// </summary>
    public void AddInstTime(int seconds)
    {
        mExtraTime += seconds;
    }

    /// <summary>
    /// The hero glow setting (HERO_EFFECT) on the player's heroes.
    /// </summary>
    public void RefreshVipLighting()
    {
        foreach (FightHero hero in mapHeros)
        {
            if (hero.camp == PLAYER_CAMP)
                hero.vipLighting = Profile.Instance.localConfig.HERO_EFFECT;
        }
    }

    public void setGraphicsQuality()
    {
        QualitySettings.currentLevel = (QualityLevel)Profile.Instance.localConfig.GRAPHICS_QUALITY;
    }
    #endregion

    #region 结束
    void End(bool win)
    {
        if (isEnd)
            return;
        isEnd = true;
        isStop = true;
        isWin = win;
        foreach (FightHero hero in mapHeros)
        {
            if (!hero.isDie)
                hero.StopAll(true, false);
        }
        Main.instance.StartCoroutine(EndRoutine());
    }

    /// <summary>
    /// The overlay fades, the result goes to the server with the mode's end request and the
    /// result is shown. A won stage first offers its chests (BattleChestGet sends stageEnd).
    /// </summary>
    IEnumerator EndRoutine()
    {
        if (BattleUI.Instance != null)
            yield return Main.instance.StartCoroutine(BattleUI.Instance.TweenToClose(false));
        switch (modeId)
        {
            case BattleMode.STAGE:
                if (treaNum > 0)
                {
                    yield return Main.instance.StartCoroutine(TreasureEnd(false));
                    break;
                }
                if (isWin && stageInfo.adventureID == 0)
                {
                    UIManager.Open<BattleChestGet>();
                    while (BattleChestGet.instance != null)
                        yield return null;
                }
                else
                {
                    yield return Main.instance.StartCoroutine(ReportStageEnd(isWin, false));
                }
                List<UserItemData> awards = new List<UserItemData>();
                if (isWin && stageInfo.adventureID == 0)
                    awards.Add(stageInfo.GetAwards()[stageInfo.firstAwardIndex - 1]);
                UIManager.Open<ChallengeSuccessUI>().SetResult(isWin, isWin ? GetStarNum() : 0, gold, spirit, score, awards);
                break;
            case BattleMode.TIME:
                RpcInstfight instFight = new RpcInstfight(stageInfo, isWin, score, exp, spirit);
                yield return Main.instance.StartCoroutine(instFight.GetRequestEnum());
                if (isWin && instFight.getInfoData != null && instFight.getInfoData.ret == 0)
                    GainRewards(false);
                UIManager.Open<ChallengeSuccessUI>().SetResult(isWin, 0, gold, spirit, score, instFight.userItem ?? new List<UserItemData>());
                break;
            case BattleMode.BOSS:
                yield return Main.instance.StartCoroutine(new RpcBossbattle((int)damage).GetRequestEnum());
                BossResultUI bossResult = UIManager.Open<BossResultUI>();
                while (bossResult != null)
                    yield return null;
                yield return Main.instance.StartCoroutine(OpenBeforeUI(false));
                yield return Main.instance.StartCoroutine(ReOpen(BossUI.instance));
                if (bossResult.replay)
                    yield return Main.instance.StartCoroutine(Begin(BattleMode.BOSS));
                break;
            case BattleMode.BLOOD:
                yield return Main.instance.StartCoroutine(new RpcBloodend(isWin).GetRequestEnum());
                yield return Main.instance.StartCoroutine(OpenBeforeUI(false));
                yield return Main.instance.StartCoroutine(ReOpen(BloodUI.instance));
                break;
            case BattleMode.COMBAT:
                yield return Main.instance.StartCoroutine(OpenBeforeUI(false));
                break;
            case BattleMode.ARENA:
                yield return Main.instance.StartCoroutine(ArenaEnd(false));
                break;
            case BattleMode.TOWER:
                yield return Main.instance.StartCoroutine(TowerEnd(false));
                break;
        }
    }

    /// <summary>
    /// user.stageEnd with this fight's rewards; a won stage also needs stageInfo.firstAwardIndex
    /// (the chest picked).
    /// </summary>
    public IEnumerator ReportStageEnd(bool win, bool forceout)
    {
        RpcStageend rpc = new RpcStageend(stageInfo, win, win ? gold : 0, win ? exp : 0, win ? spirit : 0, win ? GetStarNum() : 0, forceout);
        if (win)
            GainRewards(true);
        yield return Main.instance.StartCoroutine(rpc.GetRequestEnum());
    }

    /// <summary>
    /// A won fight's gold (campaign only), spirit and exp go to the player and to the heroes of the
    /// mode's formation, as each clear of a sweep gives them (SweepUI).
    /// </summary>
    void GainRewards(bool withGold)
    {
        if (withGold)
            Profile.Instance.user.AddGold(gold);
        Profile.Instance.user.AddSpirit(spirit);
        foreach (UserHeroData hero in Profile.Instance.GetCurFormation(modeId).GetHeros(false))
            hero.AddExp(exp);
    }

    /// <summary>
    /// The player gave up (pause, quit): the fight is reported lost with forceout.
    /// </summary>
    public IEnumerator QuitMidway()
    {
        isEnd = true;
        isStop = true;
        isWin = false;
        Time.timeScale = 1;
        switch (modeId)
        {
            case BattleMode.STAGE:
                if (treaNum > 0)
                    yield return Main.instance.StartCoroutine(TreasureEnd(true));
                else
                    yield return Main.instance.StartCoroutine(ReportStageEnd(false, true));
                break;
            case BattleMode.TIME:
                yield return Main.instance.StartCoroutine(new RpcInstfight(stageInfo, false, 0, 0, 0, true).GetRequestEnum());
                break;
            case BattleMode.BOSS:
                yield return Main.instance.StartCoroutine(new RpcBossbattle((int)damage, true).GetRequestEnum());
                break;
            case BattleMode.BLOOD:
                yield return Main.instance.StartCoroutine(new RpcBloodend(false, true).GetRequestEnum());
                break;
            case BattleMode.ARENA:
                yield return Main.instance.StartCoroutine(ArenaEnd(true));
                break;
            case BattleMode.TOWER:
                yield return Main.instance.StartCoroutine(TowerEnd(true));
                break;
        }
    }

    /// <summary>
    /// Leaves the battle: the field is cleared and the screens from before it come back, or the
    /// home screen when toMain is set or nothing was open before.
    /// </summary>
    public IEnumerator OpenBeforeUI(bool toMain)
    {
        Dispose();
        if (BattleUI.Instance != null)
            UIManager.Close(BattleUI.Instance);
        if (toMain)
            UIManager.CloseToMain();
        if (mStartUICount == 0 || (toMain && MainUI.instance == null))
        {
            UIManager.CloseAll(false, false, false);
            UIManager.Open<MainUI>();
        }
        // A campaign fight goes back to the chapter list, opened anew on the stage its end chose
        // (RpcStageend sets TollgateUI.curStageData), so a new unlock and stars show.
        if (!toMain && modeId == BattleMode.STAGE && TollgateUI.instance != null)
            yield return Main.instance.StartCoroutine(ReOpen(TollgateUI.instance));
        yield return null;
    }

    /// <summary>
    /// A won treasure-hunt stage (treaNum hunts) is reported with user.treasure, whose reply grants
    /// the wins, and the screens from before come back. Nothing was started on the server for the
    /// hunt, so a lost or given-up one is not reported (the pause screen leaves the battle itself).
    /// </summary>
    IEnumerator TreasureEnd(bool forceout)
    {
        if (forceout)
            yield break;
        if (isWin)
            yield return Main.instance.StartCoroutine(new RpcTreasure(treaNum, TreasureUI.GetBuyNum(treaNum)).GetRequestEnum());
        yield return Main.instance.StartCoroutine(OpenBeforeUI(false));
    }

    /// <summary>
    /// user.arena (RpcArena counts the fight and its score). A fight played to its end shows
    /// ArenaResultUI, then the screens from before come back; its replay asks for a new enemy with
    /// the same buffs, free or paid as the result screen set FightPrepareUI.isCost.
    /// </summary>
    IEnumerator ArenaEnd(bool forceout)
    {
        yield return Main.instance.StartCoroutine(new RpcArena(isWin, forceout).GetRequestEnum());
        if (forceout)
            yield break;
        ArenaResultUI arenaResult = UIManager.Open<ArenaResultUI>();
        while (arenaResult != null)
            yield return null;
        yield return Main.instance.StartCoroutine(OpenBeforeUI(false));
        yield return Main.instance.StartCoroutine(ReOpen(ArenaUI.instance));
        if (arenaResult.replay)
            yield return Main.instance.StartCoroutine(new RpcArenaenemy(BuffUI.GetHeroBuffs(), FightPrepareUI.isCost).GetRequestEnum());
    }

    /// <summary>
    /// Opens the screen again in place of the one from before the battle (and the screens over it),
    /// so it shows the fight's outcome: BloodUI refreshes the run, BossUI its times and score, and
    /// ArenaUI its score and visitEnemy in their Initialite. The old one is gone (its Terminate has run) before the new one opens.
    /// </summary>
    IEnumerator ReOpen<T>(T before) where T : UIBase
    {
        if (before == null)
            yield break;
        UIManager.CloseBack(UIManager.UIBaseList.IndexOf(before));
        while (before != null)
            yield return null;
        UIManager.Open<T>();
    }

    /// <summary>
    /// user.towerEnd with the floor's score (RpcTowerend; a lost or given-up floor scores 0). A
    /// cleared floor shows TowerResultUI, which closes itself, while the report goes out; then the
    /// screens from before come back.
    /// </summary>
    IEnumerator TowerEnd(bool forceout)
    {
        TowerResultUI towerResult = null;
        if (isWin)
        {
            towerResult = UIManager.Open<TowerResultUI>();
            towerResult.InitData(score);
        }
        yield return Main.instance.StartCoroutine(new RpcTowerend(isWin, score).GetRequestEnum());
        if (forceout)
            yield break;
        while (towerResult != null)
            yield return null;
        yield return Main.instance.StartCoroutine(OpenBeforeUI(false));
    }

    void Clear()
    {
        // A group's musou skill has no hero and only needs taking down.
        foreach (FightSkill skill in skills.ToArray())
        {
            if (skill.isStart && skill.hero != null)
                skill.Halt();
            else if (skill.isStart)
                skill.Destory();
        }
        skills.Clear();
        foreach (FightHero hero in mapHeros)
            hero.Dispose();
        mapHeros.Clear();
        foreach (FightBullet bullet in bullets.ToArray())
        {
            if (!bullet.isDestory)
                bullet.Destory();
        }
        bullets.Clear();
        FightSkill.angryNum = 0;
        group = enemyGroup = friendGroup = null;
        curBoss = null;
        time = 0;
        leftTimeLimit = float.NaN;
        mExtraTime = 0;
        gold = exp = spirit = score = 0;
        damage = 0;
        isWin = isEnd = false;
        isStop = true;
    }

    /// <summary>
    /// Removes the battle from the world.
    /// </summary>
    public void Dispose()
    {
        Clear();
        if (scene != null)
        {
            scene.Dispose();
            Destroy(scene.gameObject);
            scene = null;
        }
        // Instance reads as null once the object is gone at the end of the frame; until then the
        // battle overlay, closing in the same frame, still reads the fight's time.
        Destroy(gameObject);
    }
    #endregion

    /// <summary>
    /// The level around the fight; its alpha darkens it while a musou skill plays.
    /// </summary>
    public class Ground
    {
        public SceneAlpha alpha = new SceneAlpha();
        /// <summary>
        /// The flat box at height 0 under the field (node FightMain/Ground) that takes ground taps.
        /// </summary>
        public BoxCollider collider;

        public void Update(float deltaTime)
        {
            alpha.Update(deltaTime);
        }
    }

    /// <summary>
    /// Visibility of the level, 1 shown and 0 hidden, set at once or faded.
    /// </summary>
    public class SceneAlpha
    {
        public float alpha = 1f;
        private float mFrom;
        private float mTo;
        private float mDur;
        private float mTime = -1f;

        public void SetSceneAlpha(float v)
        {
            alpha = v;
        }

        public void StartAnim(float from, float to, float dur)
        {
            if (dur <= 0)
            {
                End();
                SetSceneAlpha(to);
                return;
            }
            mFrom = from;
            mTo = to;
            mDur = dur;
            mTime = 0f;
            SetSceneAlpha(from);
        }

        /// <summary>
        /// Stops a running fade where it is.
        /// </summary>
        public void End()
        {
            mTime = -1f;
        }

        public void Update(float deltaTime)
        {
            if (mTime < 0)
                return;
            mTime += deltaTime;
            SetSceneAlpha(Mathf.Lerp(mFrom, mTo, mTime / mDur));
            if (mTime >= mDur)
                End();
        }
    }
}
