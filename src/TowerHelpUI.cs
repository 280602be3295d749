/*
 * Variant of the tower help panel built on BaseTowerHelp2UI. It hides the text box and
 * backgrounds, centres the box, fades in, lifts the close button by 30 units and darkens the mask
 * layer, then restores the mask alpha in Terminate. Closing it also sends RpcIspop(1) on Main's
 * coroutine runner.
 */
using UnityEngine;

public class TowerHelpUI : BaseTowerHelp2UI, IModal {

    protected override void Initialite() {
        base.Initialite();
        textBox.gameObject.SetActive(false);
        box.position = new Vector3(0, 0, 0);
        useAlphaAnim = true;
        backGround0.gameObject.SetActive(false);
        backGround1.gameObject.SetActive(false);
        btnClose.transform.localPosition += Vector3.up * 30;
        // The changed mask alpha stays until Terminate resets it.
        UIManager.SetMaskLayerAlpha(0.8627451f);

        openHitPoint = new Vector3(0, 0, 1);
    }

    protected override void Terminate() {
        UIManager.ResetMaskLayerAlpha();
        base.Terminate();
    }

    protected override void ButtonClickHandler(GameObject gameObj) {
        if (gameObj == btnClose.gameObject) {
            UIManager.Close(this);
            // The request runs on Main rather than on this panel, which is being closed.
            Main.instance.StartCoroutine(new RpcIspop(1).GetRequestEnum());
        }
    }
}
