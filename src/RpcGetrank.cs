/// <summary>
/// Loads one ranking page into the Profile list chosen by type and aroundMe. Types 1, 2 and 3
/// select arena, tower and boss. aroundMe 1 fills the Self list; any other value fills the Top
/// list.
/// </summary>
public class RpcGetrank : RpcGetrankBase
{
    /// <summary>
    /// Type codes passed to the constructor; a type other than these three stores nothing but still
    /// runs base handling.
    /// </summary>
    public static readonly int ARENARANK = 1;
    public static readonly int TOWERRANK = 2;
    public static readonly int BOSSRANK = 3;
    private int mType;
    private int mAroundMe;

    public RpcGetrank(int type, int page, int aroundMe) :
        base(type, page, aroundMe)
    {
        mType = type;
        mAroundMe = aroundMe;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        if (mType == ARENARANK)
        {
            // E.g. type 2 with aroundMe 0 replaces towerRankTop. Each call replaces the whole
            // list, and page is only sent to the server.
            if (mAroundMe == 1)
            {
                Profile.Instance.arenaRankSelf = Data.CreateList<ArenaRankData>(getInfoData.arenaRank);
            }
            else
            {
                Profile.Instance.arenaRankTop = Data.CreateList<ArenaRankData>(getInfoData.arenaRank);
            }
        }
        else if (mType == TOWERRANK)
        {
            if (mAroundMe == 1)
            {
                Profile.Instance.towerRankSelf = Data.CreateList<TowerRankData>(getInfoData.towerRank);
            }
            else
            {
                Profile.Instance.towerRankTop = Data.CreateList<TowerRankData>(getInfoData.towerRank);
            }
        }
        else if (mType == BOSSRANK)
        {
            if (mAroundMe == 1)
            {
                Profile.Instance.bossRankSelf = Data.CreateList<BossRankData>(getInfoData.bossRank);
            }
            else
            {
                Profile.Instance.bossRankTop = Data.CreateList<BossRankData>(getInfoData.bossRank);
            }
        }
        base.resultHandler();
    }
}
