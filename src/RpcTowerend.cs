using System.Collections.Generic;

/// <summary>
/// Reports a tower floor: the floor's score when it was cleared, 0 when it was lost or given up
/// (the climb goes on until its time is over, and a lost floor can be fought again). A cleared
/// floor adds its score and chest, is recorded for the climb's summary ("level|score|award|award",
/// TowerTotalAwardListUI) and moves the climb one floor up.
/// </summary>
public class RpcTowerend : RpcTowerendBase
{
    private bool win;
    private int score;

    public RpcTowerend(bool win, int score) :
        base(win ? score : 0)
    {
        this.win = win;
        this.score = score;
        lockScreen = false;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        if (win)
        {
            UserTowerData tower = Profile.Instance.userTower;
            Profile.Instance.getAward(Data.CreateList<UserItemData>(getInfoData.userItem));
            tower.score += score;
            string record = tower.curTowerLevel + "|" + score;
            foreach (UserItemData award in Profile.Instance.towerLastLayerAwards)
            {
                record += "|" + award.itemType + "_" + award.itemId + "_" + award.itemNum;
            }
            tower.awardStrList.Add(record);
            tower.isShowAwardList = true;
            tower.curTowerLevel++;
            tower.maxTowerLevel = System.Math.Max(tower.maxTowerLevel, tower.curTowerLevel);
        }
        base.resultHandler();
    }
}
