using ProtoBuf;
/// <summary>
/// Adds nothing beyond InstTimeInfoDataBase, which holds every tagged field.
/// </summary>
public partial class InstTimeInfoData : InstTimeInfoDataBase {
}
