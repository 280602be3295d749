/// <summary>
/// Declares no members; its data and behaviour all come from DevilStoreInfoDataBase.
/// </summary>
public class DevilStoreInfoData : DevilStoreInfoDataBase
{
}
