/*
 * Sets up a screen with two mirrored photo panels plus select and transform buttons. Initialite
 * loads the prefab unless assetId names another, binds each widget by path, then calls the base
 * Initialite. It has no list and no cell cache.
 */
using UnityEngine;
public class BaseTransformHeroSelectUI : UIBase {
	public UIZoomButton btnSelectHero;
	public UIEventListener btnSelectHeroListener;
	public UIZoomButton btnTransform;
	public UIEventListener btnTransformListener;
	public UILabel label1;
	public UILabel label2;
	public UITexture backGround2;
	public UIPanel forward2;
	public UISprite elementTag2;
	public UILabel name2;
	public UILabel level2;
	public AwardStar star2;
	public UISprite tag2;
	public UIModelLoader heroPanel2;
	public UITexture backGround21;
	public UIPanel forward1;
	public UISprite elementTag1;
	public UILabel name1;
	public UILabel level1;
	public AwardStar star1;
	public UISprite tag1;
	public UIModelLoader heroPanel1;
	public UISprite emptyAdd;
	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null) {
		var T = transform;
		UIBase.LoadUIPrefab(this.assetId == null?"Prefabs/Gui/TransformHeroSelectUI":this.assetId, T);
		this.btnSelectHero = ObjectUtil.Find<UIZoomButton>("BtnSelectHero", T);
		if (this.btnSelectHero != null)
		{
			this.btnSelectHeroListener = UIEventListener.Get(this.btnSelectHero.gameObject);
			// Both buttons share ButtonClickHandler, so the handler has to tell them apart by the
			// GameObject it receives. A button not found leaves its field and listener null.
			this.btnSelectHeroListener.onClick = ButtonClickHandler;
		}
		this.btnTransform = ObjectUtil.Find<UIZoomButton>("BtnTransform", T);
		if (this.btnTransform != null)
		{
			this.btnTransformListener = UIEventListener.Get(this.btnTransform.gameObject);
			this.btnTransformListener.onClick = ButtonClickHandler;
		}
		this.label1 = ObjectUtil.Find<UILabel>("Label1", T);
		this.label2 = ObjectUtil.Find<UILabel>("Label2", T);
		// The PhotoInfo2 widgets carry the suffix 2 and the PhotoInfo1 widgets the suffix 1; the
		// two groups mirror each other node for node.
		this.backGround2 = ObjectUtil.Find<UITexture>("PhotoInfo2/BackGround2", T);
		this.forward2 = ObjectUtil.Find<UIPanel>("PhotoInfo2/Forward2", T);
		this.elementTag2 = ObjectUtil.Find<UISprite>("PhotoInfo2/Forward2/ElementTag2", T);
		this.name2 = ObjectUtil.Find<UILabel>("PhotoInfo2/Forward2/Name2", T);
		this.level2 = ObjectUtil.Find<UILabel>("PhotoInfo2/Forward2/Level2", T);
		this.star2 = ObjectUtil.Find<AwardStar>("PhotoInfo2/Forward2/Star2", T);
		this.tag2 = ObjectUtil.Find<UISprite>("PhotoInfo2/Forward2/Tag2", T);
		this.heroPanel2 = ObjectUtil.Find<UIModelLoader>("PhotoInfo2/HeroPanel2", T);
		// Both panels name their background node BackGround2, so the PhotoInfo1 copy is stored as
		// backGround21, since backGround2 already holds the PhotoInfo2 one.
		this.backGround21 = ObjectUtil.Find<UITexture>("PhotoInfo1/BackGround2", T);
		this.forward1 = ObjectUtil.Find<UIPanel>("PhotoInfo1/Forward1", T);
		this.elementTag1 = ObjectUtil.Find<UISprite>("PhotoInfo1/Forward1/ElementTag1", T);
		this.name1 = ObjectUtil.Find<UILabel>("PhotoInfo1/Forward1/Name1", T);
		this.level1 = ObjectUtil.Find<UILabel>("PhotoInfo1/Forward1/Level1", T);
		this.star1 = ObjectUtil.Find<AwardStar>("PhotoInfo1/Forward1/Star1", T);
		this.tag1 = ObjectUtil.Find<UISprite>("PhotoInfo1/Forward1/Tag1", T);
		this.heroPanel1 = ObjectUtil.Find<UIModelLoader>("PhotoInfo1/HeroPanel1", T);
		// emptyAdd sits at the root, outside both photo panels.
		this.emptyAdd = ObjectUtil.Find<UISprite>("EmptyAdd", T);
		base.Initialite(buttonType, tips);
	}

}
