/*
 * Tower floor picker that lists floors 100 down to 0, so floor n sits at index 100 - n, and keeps
 * the chosen floor in selectedNumber. TowerLayerRender rows write selectedNumber and call
 * ShowSelected. The enter button first checks the result period, then asks the server to choose
 * the floor, and starts the tower run only after that answer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TowerSelectedLayerUI : BaseTowerSelectedLayerUI, IPushPanel {

    public int selectedNumber = 1;
    List<int> list = new List<int>();
    public static TowerSelectedLayerUI instance;

    public TowerSelectedLayerUI() {
        // Static instance used by TowerLayerRender rows; it is cleared in Terminate.
        instance = this;
    }

    protected override void Initialite() {
        base.Initialite();
        titleStr = Localization.Get("systemTitle_17");
        refresh();
    }

    public void refresh() {
        UserTowerData data = Profile.Instance.userTower;
        // The current floor is set to 1 before the list is built, so the first selection is index
        // 99.
        data.curTowerLevel = 1;
        for (int i = 0; i <= 100; i++) {
            list.Add(i);
        }
        list.Reverse();
        layerList.setData(list, true);
        // Math.Max keeps floors above 100 at index 0 rather than a negative index.
        layerList.setSelected(Math.Max(100 - data.curTowerLevel, 0));
        ShowSelected();
    }

    public void ShowSelected() {
        // Floors above the highest reached cannot be selected.
        if (selectedNumber > Profile.Instance.userTower.maxTowerLevel) {
            return;
        }
        layerList.ClearGreys();
        layerList.setSelected(Math.Max(100 - selectedNumber, 0));
    }

    public void BackConfirm(GameObject go, bool confirm) {
        UIManager.ReOpenForward(2);
    }

    protected override void ButtonClickHandler(GameObject gameObj) {
        // During the result period, entering is refused with a popup.
        if (TimeUtil.GetIsResultDuring()) {
            UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("daily_cantEnter_time"), null, null, BackConfirm, null);
            return;
        }
        if (gameObj == btnEnter.gameObject) {
            Main.instance.StartCoroutine(Chooselevel());
        }
    }

    IEnumerator Chooselevel() {
        // The start request is sent only after the choose-level request has completed.
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcChooselevel(selectedNumber).GetRequestEnum());
        new RpcTowerstart(Profile.Instance.userTower).GetRequest();
    }

    protected override void Terminate() {
        base.Terminate();
        instance = null;
    }
}
