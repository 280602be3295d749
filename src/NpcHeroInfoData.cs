/// <summary>
/// Adds no members; every tagged field comes from NpcHeroInfoDataBase.
/// </summary>
public class NpcHeroInfoData : NpcHeroInfoDataBase {
	
}
