using ProtoBuf;
/// <summary>
/// Adds no members; all serialized fields come from LevelInfoDataBase.
/// </summary>
public class LevelInfoData : LevelInfoDataBase {
}
