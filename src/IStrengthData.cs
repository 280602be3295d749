/// <summary>
/// A hero, equipment or skill that can be strengthened: star, strengthen level and the offset bar
/// (a whole percentage).
/// </summary>
public interface IStrengthData
{
    int GetStar();
    int GetStrLevel();
    int GetStrOffest();
    bool IsAbleToStrength();
}
