using Data;

/// <summary>
/// Declares no members; columns come from NpcInfoDataBase.
/// </summary>
public class NpcInfoData : NpcInfoDataBase {
}
