/*
 * Hero cell for TransformHeroUI that shows a hero's picture, element, name, stars and job tag, and
 * glows while selected. A click makes its hero the screen's selected hero and asks the screen to
 * redraw. A mask with a hint covers heroes whose NewHero achievement status is below 3.
 */
using UnityEngine;

public class TransformHeroListRender : UITemplate
{
	public UISprite elementTag;
	public UISprite glow;
	public UILabel name;
	public UITexture picture;
	public AwardStar stars;
	public UISprite tag;
	public HeroInfoData hero;
	public UISprite mask;
	public UILabel desText;
	
	protected override void Initialite ()
	{
		base.Initialite ();
		UIEventListener.Get(this.gameObject).onClick = ButtonClickHandler;
		elementTag = ObjectUtil.Find ("ElementTag", transform).GetComponent<UISprite> ();
		glow = ObjectUtil.Find ("Glow", transform).GetComponent<UISprite> ();
		name = ObjectUtil.Find ("Name", transform).GetComponent<UILabel> ();
		picture = ObjectUtil.Find ("Picture", transform).GetComponent<UITexture> ();
		stars = ObjectUtil.Find ("Stars", transform).GetComponent<AwardStar> ();
		tag = ObjectUtil.Find ("Tag", transform).GetComponent<UISprite> ();
		mask = ObjectUtil.Find ("mask", transform).GetComponent<UISprite> ();
		desText = ObjectUtil.Find ("mask/DesText", transform).GetComponent<UILabel> ();	
	}

	protected override void OnDataChange (object objData)
	{
		if (objData == null) {
			return;
		}
		
		hero = objData as HeroInfoData;
		print (hero.id);
		
		picture.mainTexture = Util.GetIconTexture (hero.GetIcon ());
		// element and job are 1-based indexes into the constant sprite tables. A job of 0 or less
		// clears the job tag.
		elementTag.spriteName = Const.HERO_ELEMTNTS [hero.element - 1];
		name.text = hero.GetName ();
		stars.count = hero.GetStar ();
		tag.spriteName = hero.job > 0 ? Const.HERO_JOB [hero.job - 1] : null;
		
		// This only turns selection on when the hero matches the screen's choice. Turning it off
		// is left to whatever deselects the cell.
		if (hero.id == TransformHeroUI.instance.selectedHero.id) {
			selected = true;
		}

		int status = AchievementManager.Instance.GetAchieveInfoStatus(AchieveCondition.NewHero,hero.id);
				
		// Status 0 and statuses 1 or 2 get different hints. A status of 3 or more hides the mask
		// and leaves the hint text unchanged.
		mask.gameObject.SetActive (status < 3);
		if (status == 0) {
			desText.text = Localization.Get ("transformTip2");
		} else if (status == 1 || status == 2) {
			desText.text = Localization.Get ("transformTip1");
		}
	}
	
	protected override void OnSelectChange (bool selected)
	{
		glow.gameObject.SetActive (selected);
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		TransformHeroUI.instance.selectedHero = hero;
		TransformHeroUI.instance.showSelected ();
	}
}
