/*
 * Holds references to a boss fight summary panel: plain labels for two tips and five captions,
 * rich-text fields for the matching values, and a money icon. Initialite resolves each one by
 * child name under this transform, so renaming a child in the prefab breaks its lookup. The class
 * sets no text itself and leaves filling the values to whoever holds the instance.
 */
using UnityEngine;


public class BossFightInfo : UITemplate {
	public UILabel BossTip1;
	public UILabel BossTip2;
	public UILabel CurrentBossMoney;
	public UILabel CurrentRank;
	public UILabel LastTimes;
	public UILabel TotalPoints;
	public UILabel TotalTimes;
	public UIRichText CurrentBossMoneyNum;
	public UIRichText CurrentRankNum;
	public UIRichText LastTimesNum;
	public UIRichText TotalPointsNum;
	public UIRichText TotalTimesNum;
	public UISprite CurrentBossMoneyIcon;
	
	override protected void Initialite() {
		base.Initialite();
		BossTip1 = ObjectUtil.Find("BossTip1", transform).GetComponent<UILabel>();
		BossTip2 = ObjectUtil.Find("BossTip2", transform).GetComponent<UILabel>();
		CurrentBossMoney = ObjectUtil.Find("CurrentBossMoney", transform).GetComponent<UILabel>();
		CurrentRank = ObjectUtil.Find("CurrentRank", transform).GetComponent<UILabel>();
		LastTimes = ObjectUtil.Find("LastTimes", transform).GetComponent<UILabel>();
		TotalPoints = ObjectUtil.Find("TotalPoints", transform).GetComponent<UILabel>();
		TotalTimes = ObjectUtil.Find("TotalTimes", transform).GetComponent<UILabel>();
		// Unlike the captions above, the value fields are UIRichText rather than UILabel.
		CurrentBossMoneyNum = ObjectUtil.Find("CurrentBossMoneyNum", transform).GetComponent<UIRichText>();
		CurrentRankNum = ObjectUtil.Find("CurrentRankNum", transform).GetComponent<UIRichText>();
		LastTimesNum = ObjectUtil.Find("LastTimesNum", transform).GetComponent<UIRichText>();
		TotalPointsNum = ObjectUtil.Find("TotalPointsNum", transform).GetComponent<UIRichText>();
		TotalTimesNum = ObjectUtil.Find("TotalTimesNum", transform).GetComponent<UIRichText>();
		CurrentBossMoneyIcon = ObjectUtil.Find("CurrentBossMoneyIcon", transform).GetComponent<UISprite>();
	}
}
