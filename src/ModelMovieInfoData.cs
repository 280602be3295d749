/// <summary>
/// Adds no members; all tagged fields live in ModelMovieInfoDataBase.
/// </summary>
public class ModelMovieInfoData : ModelMovieInfoDataBase
{
}
