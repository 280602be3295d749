/// <summary>
/// Adds no members; every serialized field and tag comes from HeroInfoDataBase.
/// </summary>
public partial class HeroInfoData : HeroInfoDataBase {
    
}
