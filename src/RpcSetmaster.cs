using System.Collections.Generic;

/// <summary>
/// Sets a master by id and handles the success and failure codes itself before the base handler
/// runs.
/// </summary>
public class RpcSetmaster : RpcSetmasterBase 
{

		public RpcSetmaster (int id) :
				base (id)
		{
		}

		public override void resultHandler ()
		{
				if (getInfoData.ret == 0) {
						// A success without master data means the id cannot be used; this returns
						// early and skips the base handler.
						if (getInfoData.userMaster == null) {
								PopUpUI.Show (Localization.Get ("friend_input_unUse"));
								return;
						}

						UIManager.Open<PopUpUI>()
							.SetPopUI(1, Localization.Get("friend_master_suc"));

						Profile.Instance.userMaster.SetData (getInfoData.userMaster);
						List<ChestInfoData> awards = AchievementManager.Instance.getMasterGift();
						Profile.Instance.getAward(awards);
			HeroShowerUI.TryShow(false);

				} else if (getInfoData.ret == 1) {
						// Return code 1 shows the failure popup here and resets ret to 0, so the
						// later ShowErrMessage receives 0.
						getInfoData.ret = 0;
						UIManager.Open<PopUpUI>()
							.SetPopUI(1, Localization.Get("friend_master_fail"));
				}

				base.resultHandler ();
				if (ShowErrMessage (getInfoData.ret, getInfoData.retmsg)) {
						return;
				}
		}

}
