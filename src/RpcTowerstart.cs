/// <summary>
/// Starts a tower climb from the chosen floor (curTowerLevel). The reply's tower data replaces
/// the profile's, then the battle begins as FightPrepareUI begins a climb in progress.
/// </summary>
public class RpcTowerstart : RpcTowerstartBase
{
    public RpcTowerstart(UserTowerData tower) :
        base(tower.curTowerLevel)
    {
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.userTower.SetData(getInfoData.userTower);
        Profile.Instance.towerLastLayerAwards = Profile.Instance.userTower.getNextAwards();
        base.resultHandler();
        Main.instance.StartCoroutine(FightMain.Begin(BattleMode.TOWER, Profile.Instance.userTower));
    }
}
