/// <summary>
/// Features unlocked by passing a stage (UserStageDataBase.STAGE_TRIGGER_*). The value is the
/// suffix of the "SubSystem_desc" key; Adventure is 6.
/// </summary>
public enum SubSystem
{
    LimitTime = 1,
    WorldBoss = 2,
    BloodBattle = 3,
    Arena = 4,
    Tower = 5,
    Adventure = 6,
    MysteryStore = 7,
    HeroTransform = 8,
}
