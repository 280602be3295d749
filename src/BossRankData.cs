/// <summary>
/// Declares no members of its own; everything is inherited from BossRankDataBase.
/// </summary>
public class BossRankData : BossRankDataBase
{
}
