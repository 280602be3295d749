/// <summary>
/// Adds no members; every tagged field comes from NpcHeroInfoDataBase.
/// </summary>
public partial class NpcHeroInfoData : NpcHeroInfoDataBase {
	
}
