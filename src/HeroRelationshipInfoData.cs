/// <summary>
/// Adds no members; all tagged fields live in HeroRelationshipInfoDataBase.
/// </summary>
public partial class HeroRelationshipInfoData : HeroRelationshipInfoDataBase {
}
