/*
 * Reuses the BaseBossHelp2UI layout as a first-visit help screen, hiding the text box and both
 * backgrounds, centring the box, lifting the close button and darkening the mask layer.
 */
using UnityEngine;

public class BossHelpUI : BaseBossHelp2UI, IModal {

	override protected void Initialite(){
		base.Initialite();
		
		textBox.gameObject.SetActive(false);
		box.position = new Vector3(0f, 0f, 0f);
		useAlphaAnim = true;
		backGround0.gameObject.SetActive(false);
		backGround1.gameObject.SetActive(false);
		btnClose.transform.localPosition  += Vector3.up * 30f;
		// Terminate restores this mask alpha, so the two calls must stay paired.
		UIManager.SetMaskLayerAlpha(230f / 255);
		openHitPoint = new Vector3(0f, 0f, 1f);
	}
	
	override protected void Terminate () {
		UIManager.ResetMaskLayerAlpha();
		base.Terminate();
	}
	
	override protected void ButtonClickHandler(GameObject gameObj){
		if(gameObj == btnClose.gameObject){
			UIManager.Close(this);
			// Runs on Main.instance, because this panel has just been closed.
			Main.instance.StartCoroutine(new RpcIspop(3).GetRequestEnum());
		}
	}
}
