/// <summary>
/// Adds no members; all serialized fields live in NpcInfoDataBase.
/// </summary>
public partial class NpcInfoData : NpcInfoDataBase
{
}
