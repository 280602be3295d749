/// <summary>
/// Adds no members; every serialized field comes from LoopAnnounDataBase.
/// </summary>
public partial class LoopAnnounData : LoopAnnounDataBase {
}
