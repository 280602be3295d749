/// <summary>
/// MonsterInfoDataBase.type.
/// </summary>
public enum MonsterType
{
    BOSS = 1,
    DOORGUARD = 2,
    TREA = 3,
    WORLDBOSS = 4,
}
