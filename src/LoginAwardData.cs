/// <summary>
/// The continuous-login activity as read from the "continueLogin" entry of Profile.actConf:
/// begin and end time and the award strings of days 1 to 7.
/// </summary>
public class LoginAwardData
{
    public string startTime;
    public string endTime;
    public string awardStr1;
    public string awardStr2;
    public string awardStr3;
    public string awardStr4;
    public string awardStr5;
    public string awardStr6;
    public string awardStr7;
}
