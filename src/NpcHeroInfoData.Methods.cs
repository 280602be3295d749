
/// <summary>
/// Declares no members beyond those in NpcHeroInfoDataBase.
/// </summary>
public partial class NpcHeroInfoData : NpcHeroInfoDataBase {


}
