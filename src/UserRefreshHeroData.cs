/// <summary>
/// Adds no members, so the single and combo recruit counts come straight from
/// UserRefreshHeroDataBase.
/// </summary>
public class UserRefreshHeroData : UserRefreshHeroDataBase
{
}
