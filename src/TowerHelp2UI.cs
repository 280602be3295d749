/*
 * Modal help panel whose only addition is closing itself when its close button is pressed.
 */
using UnityEngine;

public class TowerHelp2UI : BaseTowerHelp2UI, IModal {

    protected override void Initialite() {
        base.Initialite();
    }

    protected override void ButtonClickHandler(GameObject gameObj) {
        if (gameObj == btnClose.gameObject) {
            UIManager.Close(this);
        }
    } 
}
