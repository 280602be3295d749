using System.Collections.Generic;

/// <summary>
/// Claims the periodic energy reward. When the reply succeeds, it grants the fixed REC_ENERGY
/// amount as an energy item, stamps the claim time and refreshes the energy views.
/// </summary>
public class RpcRecenergy : RpcRecenergyBase {

	public RpcRecenergy() :
        base()
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();
		// This tests the inherited ret field rather than getInfoData.ret, which is checked
		// afterwards only for the error message.
		if(ret==0){
			List<UserItemData> tempReward = new List<UserItemData>();
			UserItemData userItem = UserItemData.CreateFrom(UserItemDataBase.CATEGORY_USER, UserItemDataBase.USER_ENERGY, UserDataBase.REC_ENERGY);
			tempReward.Add(userItem);
			Profile.Instance.getAward(tempReward, true);
			MainUI.instance.RefreshUserValues();
			Profile.Instance.user.energyGetTime = TimeUtil.GetNowInt();
			if(RecEnergyUI.instance!=null){
				RecEnergyUI.instance.updateData();
			}
		}
		
		if(ShowErrMessage(getInfoData.ret, getInfoData.retmsg)){
			return;
		}
    }

}
