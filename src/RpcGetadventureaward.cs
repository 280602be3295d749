/// <summary>
/// Claims an adventure award and, on success, finishes whichever adventure window is open. Only the
/// first open one among the hero training, hard-worker and instant experience windows is handled.
/// The activity list is then refreshed.
/// </summary>
public class RpcGetadventureaward : RpcGetadventureawardBase
{
    public RpcGetadventureaward(int id, int heroId = 0, int cost = 0) :
        base(id, heroId, cost)
    {
    }

    public override void resultHandler()
    {
        base.resultHandler();

        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }

        if (TrainHeroQiyuUI.instance != null)
        {
            string messageString = string.Format(Localization.Get("trainHeroQiyu_Result"),
                TrainHeroQiyuUI.instance.herodata.GetName(), TrainHeroQiyuUI.instance.chooseAwardExp);
            // ret is checked again here, so the result popup shows only for 0. The experience and
            // cost below are applied for any code ShowErrMessage let through.
            if (getInfoData.ret == 0)
            {
                UIManager.Open<PopUpUI>().SetPopUI(1, messageString, null, null, null, null);
            }
            TrainHeroQiyuUI.instance.herodata.AddExp(TrainHeroQiyuUI.instance.chooseAwardExp);
            UserItemData userItem = TrainHeroQiyuUI.instance.GetCost();
            if (userItem != null)
                userItem.GetAward();
        }
        else if (GodBlessHardworkerUI.instance != null)
        {
            GodBlessHardworkerUI.instance.TaskBeforeClose();
        }
        else if (GetEXPInstantUI.instance != null)
        {
            GetEXPInstantUI.instance.LevelComplete();
        }

        if (AnotherActivityUI.instance != null)
        {
            AnotherActivityUI.instance.RemoveAdventureAndRefresh();
        }
    }
}
