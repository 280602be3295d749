using UnityEngine;

/// <summary>
/// Moves experience from the pool (ua.instExp) to a hero: type 0 the rest of the current level,
/// type 1 up to the top level, at most what the pool holds.
/// </summary>
public class RpcAddinstexp : RpcAddinstexpBase
{
    private int heroId;
    private int type;

    public RpcAddinstexp(int heroId, int type) :
        base(heroId, type)
    {
        this.heroId = heroId;
        this.type = type;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        UserHeroData hero = Profile.Instance.GetHeroById(heroId);
        int need = type == 0
            ? LevelInfoData.GetLevelMaxExp(hero.level) - LevelInfoData.GetLevelExp(hero.exp, hero.level)
            : LevelInfoData.GetExp(LevelInfoData.GetMaxLevel()) - hero.exp;
        int exp = Mathf.Min(need, Profile.Instance.ua.instExp);
        hero.AddExp(exp);
        Profile.Instance.ua.instExp -= exp;

        if (ExpPool.instance != null)
        {
            ExpPool.instance.CurExp = Profile.Instance.ua.instExp;
            ExpPool.instance.updateListHeroData();
        }
        base.resultHandler();
    }
}
