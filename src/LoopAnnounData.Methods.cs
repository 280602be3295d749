
/// <summary>
/// Declares no members; all fields come from LoopAnnounDataBase.
/// </summary>
public partial class LoopAnnounData : LoopAnnounDataBase
{

}
