using ProtoBuf;
/// <summary>
/// Adds nothing beyond InstTimeInfoDataBase, which holds every tagged field.
/// </summary>
public class InstTimeInfoData : InstTimeInfoDataBase {
}
