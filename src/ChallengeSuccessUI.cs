using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Result screen at the end of a campaign or limited-time battle, won or lost. The battle hands it
/// the result with SetResult; the props granted by the end request (RpcStageend, RpcInstfight) are
/// shown with the awards. Ok goes back to the screen before the battle, Retry starts the same
/// stage again after a loss, Next starts the next campaign stage after a win.
/// </summary>
public class ChallengeSuccessUI : BaseChallengeSuccessUI, IModal
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate. The guide waits for it (and its open animation).
    /// </summary>
    public static ChallengeSuccessUI instance;

    /// <summary>
    /// Props granted by the last end request, shown once by the next result screen.
    /// </summary>
    public static List<UserItemData> userProp;

    private BattleMode mode;
    private StageInfoData stageData;

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    /// <summary>
    /// Shows the result of the battle FightMain.Instance has just ended: its stars (campaign) or
    /// score (limited-time), the gold and spirit won, and up to four awards.
    /// </summary>
    public void SetResult(bool isWin, int star, int gold, int spirit, int score, List<UserItemData> awards)
    {
        mode = FightMain.Instance.modeId;
        UserStageData stage = FightMain.Instance.stageInfo;
        stageData = stage.GetInfo();

        goldCoinValue.text = gold.ToString();
        fragmentValue.text = spirit.ToString();
        bool timeMode = mode == BattleMode.TIME;
        limitDungeonScore.gameObject.SetActive(timeMode);
        limitDungeonScore.text = score.ToString();
        UISprite[] tags = new UISprite[] { performanceTag0, performanceTag1, performanceTag2 };
        for (int i = 0; i < tags.Length; i++)
        {
            tags[i].gameObject.SetActive(!timeMode && i < star);
        }

        List<UserItemData> shown = new List<UserItemData>(awards);
        if (userProp != null)
        {
            shown.AddRange(userProp);
            userProp = null;
        }
        // awardInfo2 and awardInfo3 are bound to Award3 and Award2, so the slots are listed in
        // child order here.
        Transform[] slots = new Transform[] { awardInfo, awardInfo1, awardInfo3, awardInfo2 };
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].parent.gameObject.SetActive(i < shown.Count);
            if (i < shown.Count)
            {
                slots[i].GetComponent<ChallengeSuccessAwardInfo>().data = shown[i];
            }
        }

        btnRetry.gameObject.SetActive(!isWin);
        btnNext.gameObject.SetActive(isWin && mode == BattleMode.STAGE && stage.adventureID == 0 && stageData.GetNextStage() != null);
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnOk.gameObject)
        {
            UIManager.Close(this);
            Main.instance.StartCoroutine(FightMain.Instance.OpenBeforeUI(false));
        }
        else if (gameObj == btnRetry.gameObject)
        {
            UIManager.Close(this);
            StartStage(stageData);
        }
        else if (gameObj == btnNext.gameObject)
        {
            UIManager.Close(this);
            StartStage(stageData.GetNextStage());
        }
    }

    /// <summary>
    /// A limited-time stage restarts at once (RpcInststart restarts the battle in place); a
    /// campaign stage first asks for a helper friend, as FightPrepareUI does. Without the energy
    /// the stage needs, the start waits for a full energy purchase, as in FightPrepareUI.
    /// </summary>
    private void StartStage(StageInfoData stage)
    {
        System.Action start = delegate
        {
            if (mode == BattleMode.TIME)
            {
                new RpcInststart(stage).GetRequest();
            }
            else
            {
                UIManager.Open<FriendsListUI>().onBattleEvt += delegate (UserFriendData friend)
                {
                    new RpcStagestart(stage, friend, 0).GetRequest();
                };
            }
        };
        if (Profile.Instance.user.GetCurEnergy() < stage.energy)
        {
            UIManager.Open<PopUpUI>().SetPopUI(2, Localization.Get("buyEnergy_notEnough"), null, null, delegate (GameObject go, bool confirm)
            {
                if (confirm)
                {
                    Main.instance.StartCoroutine(Profile.Instance.BuyFullEnergy(start));
                }
            });
        }
        else
        {
            start();
        }
    }
}
