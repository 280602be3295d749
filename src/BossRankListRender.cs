/*
 * Renders one rank list row from a dynamically typed data object, reading userName, vipLevel,
 * rank, score and userId by name at run time. Ranks below 4 show a top icon whose sprite name ends
 * in the rank number. Other ranks show the rank caption and number instead. The row for the
 * signed-in user gets a different background sprite.
 */
using UnityEngine;

public class BossRankListRender : UITemplate {
	public UITexture head;
	public UISprite iconTop;
	public UILabel bossPointNum;
	public UILabel bossRankNum;
	public UILabel playerName;
	public UILabel vipLevelNum;
	public UILabel bossRankLabel;
	public UISprite backGround;
	
	override protected void Initialite() {
		base.Initialite();
		head = ObjectUtil.Find("Head", transform).GetComponent<UITexture>();
		iconTop = ObjectUtil.Find("IconTop", transform).GetComponent<UISprite>();
		bossPointNum = ObjectUtil.Find("BossPointNum", transform).GetComponent<UILabel>();
		bossRankNum = ObjectUtil.Find("BossRankNum", transform).GetComponent<UILabel>();
		playerName = ObjectUtil.Find("PlayerName", transform).GetComponent<UILabel>();
		vipLevelNum = ObjectUtil.Find("vipLevelNum", transform).GetComponent<UILabel>();
		bossRankLabel = ObjectUtil.Find("BossRankLabel", transform).GetComponent<UILabel>();
		backGround = ObjectUtil.Find("BackGround", transform).GetComponent<UISprite>();
	}
	
	override protected void OnDataChange (object objData) {
		// ArenaUI and TowerUI fill this list with ArenaRankData and TowerRankData rows, which carry
		// the same fields under the same names.
		dynamic rankData = data;
		playerName.text = rankData.userName;
		vipLevelNum.text = rankData.vipLevel.ToString();
		Debug.Log(rankData.rank);
		bossRankNum.text = rankData.rank.ToString();
		bossPointNum.text = rankData.score.ToString();
		
		// All three rank widgets are hidden first, so a row rebound with new data keeps nothing
		// from its old state. For example, rank 2 shows only the GOD_flt_phb_tubiao_2 icon, and
		// rank 7 shows only the caption and number.
		iconTop.gameObject.SetActive(false);
		bossRankLabel.gameObject.SetActive(false);
		bossRankNum.gameObject.SetActive(false);
		if (rankData.rank < 4) {
			iconTop.gameObject.SetActive(true);
			iconTop.spriteName = "GOD_flt_phb_tubiao_" + rankData.rank;
		} else {
			bossRankLabel.gameObject.SetActive(true);
			bossRankNum.gameObject.SetActive(true);
		}
		if (rankData.userId == Profile.Instance.user.id) {
			backGround.spriteName = "GOD_gk_tiao_2";
		} else {
			backGround.spriteName = "GOD_gk_tiao_1";
		}
	}
	
}
