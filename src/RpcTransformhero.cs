/// <summary>
/// Turns the player's hero into another hero (heroInfoId). consume 0 uses a free transform of the
/// day (user.changeTime), 1 pays UserDataBase.CHANGE_CONSUME cash.
/// </summary>
public class RpcTransformhero : RpcTransformheroBase
{
    private UserHeroData hero;
    private int heroInfoId;
    private int consume;

    public RpcTransformhero(UserHeroData hero, int heroInfoId, int consume) :
        base(hero.id, heroInfoId, consume)
    {
        this.hero = hero;
        this.heroInfoId = heroInfoId;
        this.consume = consume;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        if (consume == 1)
            Profile.Instance.user.AddCash(-UserDataBase.CHANGE_CONSUME);
        else
            Profile.Instance.user.changeTime--;
        hero.heroId = heroInfoId;
        hero.CalBaseProperty();
        base.resultHandler();
        if (TransformHeroSelectUI.instance != null)
            TransformHeroSelectUI.instance.refresh();
    }
}
