/// <summary>
/// Battle mode; (int) is the playId sent with a formation. The order follows the per-mode
/// formation ids of UserDataBase.
/// </summary>
public enum BattleMode
{
    NONE = 0,
    STAGE = 1,
    TOWER = 2,
    BLOOD = 3,
    BOSS = 4,
    ARENA = 5,
    TIME = 6,
    COMBAT = 7,
}
