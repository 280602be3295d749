/// <summary>
/// Declares no members; its data and behaviour all come from ContentInfoDataBase.
/// </summary>
public class ContentInfoData : ContentInfoDataBase
{
}
