/// <summary>
/// Results of AchievementManager.GetAchieveInfoStatus: 0 not collected, 1 collected and new, 2
/// collected, 3 trained to the top.
/// </summary>
public enum AchieveStatus
{
    NOT_GET = 0,
    GOT_NEW = 1,
    GOT_OLD = 2,
    GOT_TOP = 3,
}
