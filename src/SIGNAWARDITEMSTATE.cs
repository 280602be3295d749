/// <summary>
/// State of one sign-in award (SigninInfoData.state).
/// </summary>
public enum SIGNAWARDITEMSTATE
{
    STATE_RECEIEVED,
    STATE_CANRECEIEVE,
    STATE_CANNOTRECEIEVE,
    STATE_HASNOTARRIVED,
    STATE_ONCE,
}
