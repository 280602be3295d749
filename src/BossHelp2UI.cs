/*
 * Modal boss help panel that shows the wildcard-translated bossHelpTip5 text and closes on the
 * close button.
 */
using UnityEngine;

public class BossHelp2UI : BaseBossHelp2UI, IModal {

	override protected void Initialite(){
		base.Initialite();
		richText2.text = Util.TranslateWildcard(Localization.Get("bossHelpTip5"));
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btnClose.gameObject){
			UIManager.Close(this);
		}
	}
}
