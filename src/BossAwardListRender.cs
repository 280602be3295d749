/*
 * Fills one boss award row from an AwardInfoData. Initialite finds the text and item children by
 * name. OnDataChange writes the award name and then picks the rank or count wording according to
 * awardRule.
 */
using UnityEngine;

public class BossAwardListRender : UITemplate
{
    public UIRichText AwardText1;
    public UILabel AwardText2;
    public UILabel RankNumText;
    public UILabel ItemNumText;
    public ItemRender item;
    public UITexture SpriteHead;

	protected override void Initialite()
	{
		base.Initialite();
        AwardText1 = ObjectUtil.Find("AwardText1", transform).GetComponent<UIRichText>();
        AwardText2 = ObjectUtil.Find("AwardText2", transform).GetComponent<UILabel>();
        RankNumText = ObjectUtil.Find("RankNumText", transform).GetComponent<UILabel>();
        item = ObjectUtil.Find("Item", transform).GetComponent<ItemRender>();
	}

	protected override void OnDataChange(object objData)
	{
        AwardInfoData data = objData as AwardInfoData;
        // The award name is written for every rule; a rule not handled below leaves the rank texts
        // as they were.
        AwardText1.text = Util.TranslateWildcard(string.Format(Localization.Get("boss_award_num"), data.getAwardName()));
        if (data.awardRule == AwardInfoData.ASSIGN_RANK)
        {
            RankNumText.text = string.Format(Localization.Get("boss_assign_rank"), ((int)data.maxNum).ToString());
            AwardText2.text = string.Format(Localization.Get("boss_award_desc1"), ((int)data.maxNum).ToString());
        }
        else if (data.awardRule == AwardInfoData.SECTION_RANK)
        {
            int maxRank = (int)data.maxNum;
            // minNum is an exclusive lower bound: minNum 3 and maxNum 5 give "4-5", while minNum 4
            // and maxNum 5 give 5 and 5, which is shown as a single rank.
            int minRank = (int)data.minNum + 1;
            if (maxRank == minRank)
            {
                RankNumText.text = string.Format(Localization.Get("boss_assign_rank"), maxRank.ToString());
                AwardText2.text = string.Format(Localization.Get("boss_award_desc1"), ((int)data.maxNum).ToString());
            }
            else
            {
                RankNumText.text = string.Format(Localization.Get("boss_section_rank"), minRank.ToString(), maxRank.ToString());
                AwardText2.text = string.Format(Localization.Get("boss_award_desc1"), minRank.ToString() + "-" + maxRank.ToString());
            }
        }
        else if (data.awardRule == AwardInfoData.SECTION_RANK_PERCENT)
        {
            // Percent bounds are stored as fractions, so 0.1 becomes 10.
            RankNumText.text = string.Format(Localization.Get("boss_section_rank_percent"), (data.minNum*100).ToString(), (data.maxNum*100).ToString());
            AwardText2.text = string.Format(Localization.Get("boss_award_desc2"), data.minNum * 100 + "%-" + data.maxNum * 100 + "%");
        }
        else if (data.awardRule == AwardInfoData.TIMES)
        {
            // A maxNum of 0 means no upper count, so only the starting count minNum + 1 is shown.
            if (data.maxNum != 0)
            {
                RankNumText.text = string.Format(Localization.Get("boss_times"), (data.minNum + 1).ToString(), data.maxNum.ToString());
                AwardText2.text = string.Format(Localization.Get("boss_award_desc3"), (data.minNum + 1).ToString(), data.maxNum.ToString());
            }
            else
            {
                RankNumText.text = string.Format(Localization.Get("boss_times1"), (data.minNum + 1).ToString());
                AwardText2.text = string.Format(Localization.Get("boss_award_desc31"), (data.minNum + 1).ToString());
            }
        }
        item.data = data.getUserItem();
	}
}
