/// <summary>
/// Declares no members; its data and behaviour all come from DropGroupInfoDataBase.
/// </summary>
public class DropGroupInfoData : DropGroupInfoDataBase
{
}
