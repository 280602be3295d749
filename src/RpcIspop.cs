/// <summary>
/// Tells the server which feature's first-entry popup was seen, then sets the matching first-join
/// bit on the local user.
/// </summary>
public class RpcIspop : RpcIspopBase {

	public int type;

    public RpcIspop(int type) :
        base(type)
    {
		this.type = type;
    }

    public override void resultHandler()
    {

        base.resultHandler();

		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}

		// Types 1 to 4 map to the tower, arena, boss and blood bits; OR-ing makes repeats
		// harmless, and any other type changes nothing.
		if (type == 1) {
						Profile.Instance.user.firstJoin |= UserDataBase.FIRST_JOIN_TOWER;
				} else if (type == 2) {
						Profile.Instance.user.firstJoin |= UserDataBase.FIRST_JOIN_ARENA;
				}else if (type == 3) {
			Profile.Instance.user.firstJoin |= UserDataBase.FIRST_JOIN_BOSS;
		}else if (type == 4) {
			Profile.Instance.user.firstJoin |= UserDataBase.FIRST_JOIN_BLOOD;
		}
		
    }

}
