using System.Collections;
using UnityEngine;

/// <summary>
/// After a won stage: three chests, one of the stage's three awards in each. The chest picked
/// becomes the stage's first award (firstAwardIndex), the result goes to the server with stageEnd,
/// the award is shown on the chest and the quit button appears; quitting leads to the result
/// screen.
/// </summary>
public class BattleChestGet : UIBase, IModal
{
    public static BattleChestGet instance;
    public bool waitingForClick;
    public UIZoomButton[] chests;
    public UIZoomButton quitBtn;
    public UIZoomButton buyBtn;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        instance = this;
        Transform trans = transform;
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/BattleChestGet" : assetId, trans, false);
        chests = new UIZoomButton[3];
        for (int i = 0; i < chests.Length; i++)
        {
            chests[i] = ObjectUtil.Find<UIZoomButton>("Chest" + (i + 1), trans);
            UIEventListener.Get(chests[i].gameObject).onClick = ButtonClickHandler;
        }
        quitBtn = ObjectUtil.Find<UIZoomButton>("QuitBtn", trans);
        UIEventListener.Get(quitBtn.gameObject).onClick = ButtonClickHandler;
        buyBtn = ObjectUtil.Find<UIZoomButton>("BuyBtn", trans);
        base.Initialite(buttonType, tips);
        quitBtn.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);
        waitingForClick = true;
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        if (go == quitBtn.gameObject)
        {
            UIManager.Close(this);
            return;
        }
        for (int i = 0; i < chests.Length; i++)
        {
            if (waitingForClick && go == chests[i].gameObject)
            {
                waitingForClick = false;
                StartCoroutine(OpenChest(i));
            }
        }
    }

    IEnumerator OpenChest(int index)
    {
        FightMain main = FightMain.Instance;
        main.stageInfo.firstAwardIndex = index + 1;
        yield return StartCoroutine(main.ReportStageEnd(true, false));
        UILabel label = ObjectUtil.Find<UILabel>("Chest" + (index + 1) + "/Label", transform);
        if (label != null)
        {
            label.text = Profile.Instance.getAwardNames(new System.Collections.Generic.List<UserItemData> { main.stageInfo.GetAwards()[index] });
        }
        quitBtn.gameObject.SetActive(true);
    }
}
