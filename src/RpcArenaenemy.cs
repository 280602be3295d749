/// <summary>
/// Asks for an arena enemy with the heroes' chosen buffs. A free challenge (cost 0) takes one
/// arena energy, a paid one (cost 1) takes GetChallengCost() cash and counts in costNum; then the
/// battle against the enemy of the reply begins.
/// </summary>
public class RpcArenaenemy : RpcArenaenemyBase
{
    private int cost;

    public RpcArenaenemy(string heroBuffs, int cost) :
        base(heroBuffs, cost)
    {
        this.cost = cost;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        UserArenaData arena = Profile.Instance.userArena;
        if (cost == 1)
        {
            Profile.Instance.user.AddCash(-arena.GetChallengCost());
            arena.costNum++;
        }
        else
        {
            arena.updateEnergy();
            arena.energy--;
        }
        Profile.Instance.arenaEnemyId = getInfoData.userInfo.id;
        Profile enemy = Profile.CreateFriendProfile(getInfoData.userInfo, getInfoData.formation, getInfoData.hero, getInfoData.equip, getInfoData.skill);
        base.resultHandler();
        Main.instance.StartCoroutine(FightMain.Begin(BattleMode.ARENA, enemy));
    }
}
