/// <summary>
/// After the server accepts the chosen tower level, stores it in the Profile and clears the earlier
/// award data, then opens TowerUI and removes earlier windows.
/// </summary>
public class RpcChooselevel : RpcChooselevelBase
{
    private int level;

    public RpcChooselevel(int choseLevel) :
        base(choseLevel)
    {
        level = choseLevel;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.userTower.curTowerLevel = level;
        Profile.Instance.userTower.awardStrList.Clear();
        Profile.Instance.userTower.towerAward = null;
        UIManager.Open<TowerUI>();
        UIManager.RemoveBefore();
        base.resultHandler();
    }
}
