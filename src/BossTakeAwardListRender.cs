/*
 * Renders one row of the boss reward claim list: the item, its count, and a rule icon with a
 * caption. The caption is built from the award values that BossTakeAwardUI copies into Profile
 * before filling the list. Each of the four award rules picks its own icon and localized format
 * string.
 */
using UnityEngine;

public class BossTakeAwardListRender : UITemplate {
	
	public UILabel textName;
	public UILabel textNum;
	public ItemRender award2;
	public UITexture awardTypePic;

	
	override protected void Initialite() {
		base.Initialite();
		textName = ObjectUtil.Find("TextName", transform).GetComponent<UILabel>();
		textNum = ObjectUtil.Find("TextNum", transform).GetComponent<UILabel>();
		award2 = ObjectUtil.Find("award2", transform).GetComponent<ItemRender>();
		awardTypePic = ObjectUtil.Find("AwardTypePic", transform).GetComponent<UITexture>();
	}
	
	override protected void OnDataChange (object objData) {
		AwardInfoData info = objData as AwardInfoData;
		award2.data = info.getUserItem();
		textNum.text = info.itemNum.ToString();
		// A rule matching none of the four branches leaves the icon and caption unchanged.
		if (info.awardRule == AwardInfoData.ASSIGN_RANK) {
			awardTypePic.mainTexture = Util.GetIconTexture("RC_jl_tdmc");
			// ASSIGN_RANK and SECTION_RANK share the same caption format and differ only in their
			// icon.
			textName.text = string.Format(Localization.Get("boss_award_desc1"), Profile.Instance.awardRank.ToString());
		} else if (info.awardRule == AwardInfoData.SECTION_RANK) {
			awardTypePic.mainTexture = Util.GetIconTexture("RC_jl_pm");
			textName.text = string.Format(Localization.Get("boss_award_desc1"), Profile.Instance.awardRank.ToString());
		} else if (info.awardRule == AwardInfoData.SECTION_RANK_PERCENT) {
			awardTypePic.mainTexture = Util.GetIconTexture("RC_jl_pmbfb");
			// awardPercent is a fraction, so it is multiplied by 100 for display; 0.25 becomes 25.
			textName.text = string.Format(Localization.Get("boss_take_award_desc2"), (Profile.Instance.awardPercent * 100).ToString());
		} else if (info.awardRule == AwardInfoData.TIMES) {
			awardTypePic.mainTexture = Util.GetIconTexture("RC_jl_ljcs");
			textName.text = string.Format(Localization.Get("boss_award_desc31"), Profile.Instance.awardTimes.ToString());
		}
	}
}
