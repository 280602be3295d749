using ProtoBuf;
/// <summary>
/// Adds no members; all serialized fields come from LevelInfoDataBase.
/// </summary>
public partial class LevelInfoData : LevelInfoDataBase {
}
