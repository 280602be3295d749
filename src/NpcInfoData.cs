/// <summary>
/// Adds no members; all serialized fields live in NpcInfoDataBase.
/// </summary>
public class NpcInfoData : NpcInfoDataBase
{
}
