/// <summary>
/// StageInfoDataBase.type: the TYPE_ constants there give the numbers.
/// </summary>
public enum StageInfoType
{
    NORMAL = 1,
    HIDE2 = 2,
    HIDE3 = 3,
    TIME_BOSS = 5,
    TIME_TREA = 6,
    TIME_DEFEND = 7,
    TIME_TIME = 8,
}
