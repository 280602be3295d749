using System.Collections;
using UnityEngine;

/// <summary>
/// After a won stage: three chests, one of the stage's three awards in each. The chest picked
/// becomes the stage's first award (firstAwardIndex), the result goes to the server with stageEnd,
/// the award is shown on the chest and the quit and buy buttons appear; quitting leads to the
/// result screen. Buying (RpcStageaward, at the COST_STAGE_AWARD price) opens the chest whose award
/// the server picks, while a closed one is left.
/// </summary>
public class BattleChestGet : UIBase, IModal
{
    public static BattleChestGet instance;
    public bool waitingForClick;
    public UIZoomButton[] chests;
    public UIZoomButton quitBtn;
    public UIZoomButton buyBtn;
    private bool[] opened = new bool[3];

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
        UIEventListener.Get(buyBtn.gameObject).onClick = ButtonClickHandler;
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
        if (go == buyBtn.gameObject)
        {
            CostInfoData cost = StaticData.Instance.CostInfoDataDictionary[CostInfoDataBase.COST_STAGE_AWARD];
            if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, cost.costType, cost.costNum))
            {
                StartCoroutine(BuyChest(cost));
            }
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
        ShowAward(index);
        quitBtn.gameObject.SetActive(true);
    }

    IEnumerator BuyChest(CostInfoData cost)
    {
        buyBtn.gameObject.SetActive(false);
        RpcStageaward rpc = new RpcStageaward(FightMain.Instance.stageInfo, cost);
        yield return StartCoroutine(rpc.GetRequestEnum());
        if (rpc.getInfoData != null && rpc.getInfoData.ret == 0)
        {
            ShowAward(rpc.getInfoData.awardIndex - 1);
        }
        else
        {
            buyBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the chest's award on it; the buy button shows while a chest is still closed.
    /// </summary>
    void ShowAward(int index)
    {
        opened[index] = true;
        UILabel label = ObjectUtil.Find<UILabel>("Chest" + (index + 1) + "/Label", transform);
        if (label != null)
        {
            label.text = Profile.Instance.getAwardNames(new System.Collections.Generic.List<UserItemData> { FightMain.Instance.stageInfo.GetAwards()[index] });
        }
        buyBtn.gameObject.SetActive(System.Array.IndexOf(opened, false) >= 0);
    }
}
