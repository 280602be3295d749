/// <summary>
/// Adds nothing to BossInfoDataBase; all its members come from there.
/// </summary>
public class BossInfoData : BossInfoDataBase
{
}
