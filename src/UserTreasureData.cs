/// <summary>
/// Adds no members, so the ';'-separated treasure log is read straight from UserTreasureDataBase.
/// </summary>
public class UserTreasureData : UserTreasureDataBase
{
}
