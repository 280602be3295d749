/*
 * Binds a fixed set of child widgets under this object's transform to public fields: two
 * right-hand groups, three purchase buttons and a hero info area on the left. Unlike the UIBase
 * screens, this Initialite takes no arguments, loads no prefab and calls no base method, so the
 * hierarchy must already exist under this object when it runs.
 */
using UnityEngine;
public class BaseTrainHeroQiyuUI : UITemplate {
#region AUTO_GENERATE
	public Transform right1;
	public UILabel timeValue;
	public UILabel label1;
	public Transform right2;
	public Transform btnPart;
	public UILabel real_Cost;
	public UILabel getLabel;
	public UILabel levelup;
	public UILabel timeFreeGet;
	public UILabel label11;
	public Transform timeInfo;
	public UILabel timeValue1;
	public UILabel discount_Cost;
	public UILabel discountLabel;
	public UISprite buyIcon;
	public UILabel getLabel1;
	public UILabel levelup1;
	public UILabel real_Cost1;
	public UILabel buySymbol;
	public UILabel discount_Cost1;
	public UILabel discountLabel1;
	public UISprite buyIcon1;
	public UILabel getLabel2;
	public UILabel levelup2;
	public UILabel real_Cost2;
	public UILabel buySymbol1;
	public UITexture bossBackGround;
	public UISprite elementTag;
	public UILabel labelName;
	public UILabel strength;
	public AwardStar stars;
	public UISprite tag;
	public UIModelLoader heroPanel;
	protected override void Initialite() {
		var T = transform;
		// Numeric suffixes separate nodes that share a name: label1 is Right1/Label1 while label11
		// is Right2/Label1, and timeValue1 is the TimeValue under Right2/TimeInfo.
		this.right1 = ObjectUtil.Find<Transform>("Right1", T);
		this.timeValue = ObjectUtil.Find<UILabel>("Right1/Time/TimeValue", T);
		this.label1 = ObjectUtil.Find<UILabel>("Right1/Label1", T);
		this.right2 = ObjectUtil.Find<Transform>("Right2", T);
		this.btnPart = ObjectUtil.Find<Transform>("Right2/btnGet1/btnPart", T);
		// real_Cost sits one level deeper, under btnGet1/btnPart, while real_Cost1 and real_Cost2
		// are direct children of btnGet2 and btnGet3.
		this.real_Cost = ObjectUtil.Find<UILabel>("Right2/btnGet1/btnPart/Real_Cost", T);
		this.getLabel = ObjectUtil.Find<UILabel>("Right2/btnGet1/part1/GetLabel", T);
		this.levelup = ObjectUtil.Find<UILabel>("Right2/btnGet1/part2/levelup", T);
		this.timeFreeGet = ObjectUtil.Find<UILabel>("Right2/btnGet1/TimeFreeGet", T);
		this.label11 = ObjectUtil.Find<UILabel>("Right2/Label1", T);
		this.timeInfo = ObjectUtil.Find<Transform>("Right2/TimeInfo", T);
		this.timeValue1 = ObjectUtil.Find<UILabel>("Right2/TimeInfo/TimeValue", T);
		// Suffixes do not follow button numbers: discount_Cost, buyIcon, getLabel1, levelup1 and
		// buySymbol belong to btnGet2, and discount_Cost1, buyIcon1, getLabel2, levelup2 and
		// buySymbol1 belong to btnGet3.
		this.discount_Cost = ObjectUtil.Find<UILabel>("Right2/btnGet2/Discount_Cost", T);
		this.discountLabel = ObjectUtil.Find<UILabel>("Right2/btnGet2/Discount_Cost/discountLabel", T);
		this.buyIcon = ObjectUtil.Find<UISprite>("Right2/btnGet2/buyIcon", T);
		this.getLabel1 = ObjectUtil.Find<UILabel>("Right2/btnGet2/part1/GetLabel", T);
		this.levelup1 = ObjectUtil.Find<UILabel>("Right2/btnGet2/part2/levelup", T);
		this.real_Cost1 = ObjectUtil.Find<UILabel>("Right2/btnGet2/Real_Cost", T);
		this.buySymbol = ObjectUtil.Find<UILabel>("Right2/btnGet2/buySymbol", T);
		this.discount_Cost1 = ObjectUtil.Find<UILabel>("Right2/btnGet3/Discount_Cost", T);
		this.discountLabel1 = ObjectUtil.Find<UILabel>("Right2/btnGet3/Discount_Cost/discountLabel", T);
		this.buyIcon1 = ObjectUtil.Find<UISprite>("Right2/btnGet3/buyIcon", T);
		this.getLabel2 = ObjectUtil.Find<UILabel>("Right2/btnGet3/part1/GetLabel", T);
		this.levelup2 = ObjectUtil.Find<UILabel>("Right2/btnGet3/part2/levelup", T);
		this.real_Cost2 = ObjectUtil.Find<UILabel>("Right2/btnGet3/Real_Cost", T);
		this.buySymbol1 = ObjectUtil.Find<UILabel>("Right2/btnGet3/buySymbol", T);
		// From here on everything lives under Left: the background texture, the HeroInfo labels,
		// tags and star widget, and the model loader.
		this.bossBackGround = ObjectUtil.Find<UITexture>("Left/BossBackGround", T);
		this.elementTag = ObjectUtil.Find<UISprite>("Left/HeroInfo/ElementTag", T);
		this.labelName = ObjectUtil.Find<UILabel>("Left/HeroInfo/LabelName", T);
		this.strength = ObjectUtil.Find<UILabel>("Left/HeroInfo/Strength", T);
		this.stars = ObjectUtil.Find<AwardStar>("Left/HeroInfo/Stars", T);
		this.tag = ObjectUtil.Find<UISprite>("Left/HeroInfo/Tag", T);
		this.heroPanel = ObjectUtil.Find<UIModelLoader>("Left/heroPanel", T);
	}
#endregion
}
