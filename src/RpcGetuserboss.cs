/// <summary>
/// Reloads boss and user boss data without locking the screen, then empties both boss rank lists
/// that RpcGetrank fills, before base handling.
/// </summary>
public class RpcGetuserboss : RpcGetuserbossBase
{
    public RpcGetuserboss()
    {
        lockScreen = false;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.userBoss.SetData(getInfoData.userBoss);
        Profile.Instance.boss.SetData(getInfoData.boss);
        Profile.Instance.bossRankSelf.Clear();
        Profile.Instance.bossRankTop.Clear();
        base.resultHandler();
    }
}
