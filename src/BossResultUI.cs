/*
 * Modal result screen filled from the cached user boss data and the current boss monster: last
 * damage, score, total attempts and name. btn2 just closes it. btn1 closes it with replay set to
 * true, but only while the attempts used are below MAX_TIMES; otherwise a popup reports that no
 * attempts remain.
 */
using UnityEngine;

public class BossResultUI : BaseBossResultUI, IModal {

	public bool replay = false;
	
	override protected void Initialite(){
		base.Initialite();
		refresh();
	}
	
	public void refresh() {
		UserBossData bossData = Profile.Instance.userBoss;
		MonsterInfoData monster = Profile.Instance.boss.GetMonsterInfo();
		heroPanel.shadowType = 0;
		heroPanel.data = monster;
		text1.text = bossData.prevDamage.ToString();
		text3.text = bossData.score.ToString();
		text4.text = bossData.totalTimes.ToString();
		bossName.text = monster.name;
		
	}
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btn2.gameObject){
			UIManager.Close(this);
		} else if(gameObj == btn1.gameObject){
			if (Profile.Instance.userBoss.times < UserBossDataBase.MAX_TIMES) {
				replay = true;
				UIManager.Close(this);
			} else {
				UIManager.Open<PopUpUI>().SetPopUI(0, Localization.Get("noBossTimeText"));
			}
		}
	}
	
}
