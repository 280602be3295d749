/*
 * Post-battle arena result dialog. refresh reads Profile.Instance.userArena for the score gain,
 * win count, total count and a win or loss picture. Its buttons close it plainly, close it with
 * Profile.visitEnemy set, or start a rematch. A rematch is free while energy remains and otherwise
 * costs cash after a confirmation popup. The static instance is set in Initialite and cleared in
 * Terminate.
 */
using UnityEngine;

public class ArenaResultUI : BaseArenaResultUI, IModal
{
	public static ArenaResultUI instance;
	public bool replay = false;

	protected override void Initialite()
	{
		instance = this;
		base.Initialite();

		refresh ();
	}

	public void refresh()
	{
		UserArenaData data = Profile.Instance.userArena;

		refreshScore ();

		text3.text = data.winTimes.ToString();
		text4.text = data.times.ToString();

		if (data.isWin) {
			pic.mainTexture = Util.GetIconTexture ("GOD_jjc_shengli");
		} else {
			pic.mainTexture = Util.GetIconTexture ("GOD_jjc_shibai");
		}
	}

	public void refreshScore()
	{
		UserArenaData data = Profile.Instance.userArena;

		// The gain is always prefixed with a plus sign, so an addScore of 12 shows as "+12".
		text1.text = "+" + data.addScore.ToString();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btn2.gameObject){
			UIManager.Close(this);

		}else if (gameObj == btn1.gameObject){
			// ArenaUI reads this flag in its next Initialite, requests the enemy's info, then
			// clears it.
			Profile.Instance.visitEnemy = true;
			UIManager.Close(this);

		}else if (gameObj == btn3.gameObject){
			if(Profile.Instance.userArena.energy > 0){
				// isCost 0 marks a free rematch; CostChallenge sets 1 for a paid one.
				FightPrepareUI.isCost = 0;
				replay = true;
				UIManager.Close(this);
			}else{
				int cash = Profile.Instance.userArena.GetChallengCost();
				
				if (Profile.Instance.user.cash >= cash) {
					UIManager.Open<PopUpUI>().SetPopUI(PopUpUI.TYLE_2, Util.TranslateWildcard(string.Format(Localization.Get("noArenaTimeText"), cash)), null, null, CostChallenge);
					return;
				}else{
					UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("lesscash"));
				}
				
			}

		}
	}

	void CostChallenge (GameObject go, bool confirm)
	{
		if (confirm == true) {			
			// Cash is checked again when the popup is confirmed.
			if(Profile.Instance.user.cash == 0){
				PopUpUI.Show(Localization.Get("buyEnergy_NoDiamond"));
			}else{
				FightPrepareUI.isCost = 1;
				replay = true;
				UIManager.Close(this);
			}	
		}
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}
}
