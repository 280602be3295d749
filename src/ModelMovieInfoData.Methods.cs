
/// <summary>
/// A row looked up by numeric image key; heroes and monsters read isMelee from it.
/// </summary>
public partial class ModelMovieInfoData : ModelMovieInfoDataBase {


}
