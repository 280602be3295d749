using UnityEngine;

/// <summary>
/// Refreshes the mystery store. The returned store data replaces the local copy. When the store
/// window is open, the window is redrawn, the refresh cost is deducted locally and the user values
/// are refreshed.
/// </summary>
public class RpcRefreshmystery : RpcRefreshmysteryBase {

		public RpcRefreshmystery() : base()
		{
				
		}

		public override void resultHandler()
		{
				base.resultHandler();
				if (ShowErrMessage (getInfoData.ret, getInfoData.retmsg)) {
						return;
				}
				Profile.Instance.userMystery.SetData (getInfoData.userMystery);
				if (MysteryStoreUI.instance != null) {
            MysteryStoreUI.instance.updateData();
			// The refresh cost is read from the static cost table entry COST_ID.
			CostInfoData cost = StaticData.Instance.CostInfoDataDictionary[UserMysteryDataBase.COST_ID];
			GetCost (cost);
						MainUI.instance.RefreshUserValues ();
				}
		}

		/// <summary>
		/// Gold is deducted through AddGold with a negative amount, while cash is subtracted
		/// directly; any other cost type deducts nothing.
		/// </summary>
		private void GetCost (CostInfoData cost)
		{
				if (cost.costType == UserItemDataBase.USER_GOLD) {
						Profile.Instance.user.AddGold (-cost.costNum);
				} else if (cost.costType == UserItemDataBase.USER_CASH) {
						Profile.Instance.user.cash -=cost.costNum;
				}
		}

}
