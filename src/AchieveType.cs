/// <summary>
/// Achievement catalog (AchievementInfoDataBase.catalog, 1-based). Daily (1) and Weekly (2) are the
/// catalogs with expiry rules; the achievement screen walks 1 to 6.
/// </summary>
public enum AchieveType
{
    Daily = 1,
    Weekly = 2,
    Battle = 3,
    Collect = 4,
    Pay = 5,
    Master = 6,
    AT_LIMIT = 7,
}
