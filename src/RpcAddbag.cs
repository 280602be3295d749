/// <summary>
/// Expands a bag (type 1 heroes, 2 equipment, 3 skills) by Const.BAG_EXPAND_NUMBER slots. The
/// caller sets price, the cash the expansion costs; it is charged when the server agrees.
/// </summary>
public class RpcAddbag : RpcAddbagBase
{
    public int price;
    private int type;

    public RpcAddbag(int type) :
        base(type)
    {
        this.type = type;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.user.AddCash(-price);
        if (type == 1)
            Profile.Instance.user.heroLimit += Const.BAG_EXPAND_NUMBER;
        else if (type == 2)
            Profile.Instance.user.equipLimit += Const.BAG_EXPAND_NUMBER;
        else if (type == 3)
            Profile.Instance.user.skillLimit += Const.BAG_EXPAND_NUMBER;

        // The open bag screens show the new size.
        if (PackageUI.instance != null)
            PackageUI.instance.RefreshBagInfo();
        if (FightPrepareUI.instance != null)
            FightPrepareUI.instance.RefreshBagInfo();
        base.resultHandler();
    }
}
