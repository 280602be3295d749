using Data;

/// <summary>
/// Declares no members beyond those in NpcHeroInfoDataBase.
/// </summary>
public class NpcHeroInfoData : NpcHeroInfoDataBase {


}
