/*
 * Cell for choosing the transform target in TransformHeroTargetListUI. It shows a cropped hero
 * picture, element, name, stars, job tag, a hint based on NewHero achievement status and
 * ownership, and a new tag. Clicking makes its hero the list's selected hero and asks the list to
 * redraw. Selection drives the glow, and releasing a press on an unselected cell plays a click
 * sound.
 */
using UnityEngine;

public class TransformHeroTargetListRender : UITemplate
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
	public TweenScale newTag;
	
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
		newTag = ObjectUtil.Find ("NewTag", transform).GetComponent<TweenScale> ();
		// The picture is fixed at 175 by 88, and its uvRect covers only the lower half of the
		// texture (v from 0 to 0.5).
		picture.height = 88;
		picture.width = 175;
		picture.uvRect = new Rect(0,0,1,0.5f);
	}

	protected override void OnDataChange (object objData)
	{
		if (objData == null) {
			return;
		}
		
		hero = objData as HeroInfoData;
		
		print (hero.id);
		
		picture.mainTexture = Util.GetIconTexture (hero.GetIcon ());
		elementTag.spriteName = Const.HERO_ELEMTNTS [hero.element - 1];
		name.text = hero.GetName ();
		stars.count = hero.GetStar ();
		tag.spriteName = hero.job > 0 ? Const.HERO_JOB [hero.job - 1] : null;
		
		// This only turns selection on when the hero matches; clearing it is left to the group row
		// or the list.
		if (hero.id == TransformHeroTargetListUI.instance.selectedHero.id) {
			selected = true;
		}

		int status = AchievementManager.Instance.GetAchieveInfoStatus (AchieveCondition.NewHero, hero.id);
	
		print (hero.GetName ()+"+"+AchievementManager.Instance.GetAchieveInfoStatus (AchieveCondition.NewHero, hero.id));
		
		bool flag = Profile.Instance.isHaveHero (hero.id);
		// The hint shows when status is below 3 or the user owns the hero, while the mask shows
		// only when status is below 3. For example, status 3 with the hero owned gives an unmasked
		// transformTip0 hint.
		desText.enabled = status<3 || flag;
		mask.enabled =status < 3;
		if (status == 0) {
			desText.text = Localization.Get ("transformTip2");
		} else if (status == 1 || status == 2) {
			desText.text = Localization.Get ("transformTip1");
		}
		else if (flag) {
			desText.text = Localization.Get ("transformTip0");
		}
				
		newTag.gameObject.SetActive(hero.GetUserHero().IsNewMax());
	}

	void OnPress(bool isPressed)
	{
		// The sound plays only on release of an unselected cell, so tapping the current choice is
		// silent.
		if(!isPressed && !selected)
		{
			AudioManager.instance.PlayClip("ui/click");
		}
	}
	
	protected override void OnSelectChange (bool selected)
	{
		glow.gameObject.SetActive (selected);
	}
	
	protected override void ButtonClickHandler (GameObject gameObj)
	{
		TransformHeroTargetListUI.instance.selectedHero = hero;
		TransformHeroTargetListUI.instance.showSelected ();
	}
}
