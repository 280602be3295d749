using System.Collections.Generic;

/// <summary>
/// Reports a won treasure-hunt stage of num hunts, buyNum of them bought (TreasureUI.GetBuyNum).
/// The reply carries no award list of its own: the hunt's wins come back among its treasure
/// announcements, and those of the player are granted and added to the treasure log. The tickets
/// used and the price of the bought hunts are taken locally, as the mystery refresh does.
/// </summary>
public class RpcTreasure : RpcTreasureBase
{
    private int num;
    private int buyNum;

    public RpcTreasure(int num, int buyNum) :
        base(num, buyNum)
    {
        this.num = num;
        this.buyNum = buyNum;
    }

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        Profile.Instance.addProp(UserItemDataBase.PROP_TREASURE, buyNum - num);
        if (buyNum > 0)
        {
            UserItemData.CreateFrom(StaticData.Instance.CostInfoDataDictionary[TreasureUI.COST_ID], buyNum).GetAward();
        }
        List<UserItemData> awards = new List<UserItemData>();
        foreach (AnnounDataBase announ in getInfoData.treasureAnnoun)
        {
            if (announ.userId != Profile.Instance.user.id)
            {
                continue;
            }
            UserItemData award = UserItemData.CreateFrom(announ.itemType, announ.itemId, announ.itemNum);
            awards.Add(award);
            TreasureUI.AddAwardRecord(announ.createTime, award);
        }
        Profile.Instance.getAward(awards, true);
        base.resultHandler();
        if (TreasureUI.instance != null)
        {
            TreasureUI.instance.Refresh();
        }
    }
}
