/// <summary>
/// Adds nothing to its base record type; all members come from UserCdkeyDataBase.
/// </summary>
public class UserCdkeyData : UserCdkeyDataBase
{
    
}
