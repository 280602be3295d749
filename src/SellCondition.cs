/// <summary>
/// Result of the sell screen check of one selected item.
/// </summary>
public enum SellCondition
{
    Valid,
    HighStar,
    Strengthened,
    MaxLevel,
}
