using Data;

/// <summary>
/// Declares no members; all fields come from LoopAnnounDataBase.
/// </summary>
public class LoopAnnounData : LoopAnnounDataBase
{

}
