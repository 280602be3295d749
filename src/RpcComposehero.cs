/// <summary>
/// Merges two heroes. On a 0 return both source heroes are deleted, and the new hero is added with
/// the server's preLevel and kept in userHero for callers. The reply's announcements are then
/// shown.
/// </summary>
public class RpcComposehero : RpcComposeheroBase
{
    public UserHeroData userHero;
    int mheroId_1;
    int mheroId_2;

    public RpcComposehero(int heroId_1, int heroId_2) :
        base(heroId_1, heroId_2)
    {
        mheroId_1 = heroId_1;
        mheroId_2 = heroId_2;
    }

    public override void resultHandler()
    {
        base.resultHandler();
        if (getInfoData.ret == 0)
        {
            Profile.Instance.DeleteHeroById(mheroId_1);
            Profile.Instance.DeleteHeroById(mheroId_2);
            userHero = Profile.Instance.addHero(getInfoData.userHero.heroId);
            // preLevel is copied from the reply because addHero is given only the hero id.
            userHero.preLevel = getInfoData.userHero.preLevel;
            AnnounceUI.DEBUGINFO(getInfoData.announ, getInfoData.loopAnnoun);
        }
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
    }
}
