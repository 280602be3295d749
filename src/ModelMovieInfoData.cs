/// <summary>
/// Adds no members; all tagged fields live in ModelMovieInfoDataBase.
/// </summary>
public partial class ModelMovieInfoData : ModelMovieInfoDataBase
{
}
