/// <summary>
/// List sort key; SortByStar is 0 and SortByLevel is 1.
/// </summary>
public enum SortRule
{
    SortByStar,
    SortByLevel,
}
