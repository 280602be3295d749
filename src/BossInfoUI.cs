/*
 * Modal panel for the current boss. Its monster record drives the hero model and the name, content
 * entries of types 1 and 2 for that monster id fill the two labels, and the close button closes
 * the panel.
 */
using UnityEngine;

public class BossInfoUI : BaseBossInfoUI, IModal {
	
	override protected void Initialite() {
		base.Initialite();
		MonsterInfoData monster = Profile.Instance.boss.GetMonsterInfo();
		ContentInfoData content1 = StaticData.Instance.GetContentInfo(1, monster.id);
		ContentInfoData content2 = StaticData.Instance.GetContentInfo(2, monster.id);
		heroPanel.data = monster;
		label1.text = content1.content;
		label2.text = content2.content;
		bossName.text = monster.name;
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btnClose.gameObject){
			UIManager.Close(this);
		}
	}
}
