/// <summary>
/// Reports an arena fight. Like RpcBossbattle and RpcBloodend it counts the fight on the profile
/// when the request is built: times, the win streak (winTimes) and the score (AdjustScore), which
/// ArenaResultUI shows.
/// </summary>
public class RpcArena : RpcArenaBase
{
    public RpcArena(bool win, bool forceout = false) :
        base(win ? 1 : 0, forceout ? 1 : 0)
    {
        lockScreen = false;
        UserArenaData arena = Profile.Instance.userArena;
        arena.isWin = win;
        arena.times++;
        arena.winTimes = win ? arena.winTimes + 1 : 0;
        arena.AdjustScore();
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        base.resultHandler();
    }
}
