/// <summary>
/// Hero slot for a visited player's formation. On each data change it hides the background,
/// element, job, strength, name and level widgets when data is null and resets the stars to zero.
/// For UserHeroData it fills them, using 1-based element and job indexes into the constant sprite
/// tables. Element 0 keeps the previous sprite, and strength 0 shows empty text.
/// </summary>
public class VisitFriendRender : UIModelLoader
{
	public UITexture bkg;

	public UISprite element;

	public UISprite jobTag;

	public UILabel strengthLv;

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		bkg.gameObject.SetActive(data != null);
		element.gameObject.SetActive(data != null);
		jobTag.gameObject.SetActive(data != null);
		strengthLv.gameObject.SetActive(data != null);
		textHeroName.gameObject.SetActive(data != null);
		textHeroLevel.gameObject.SetActive(data != null);
		star.SetLevelStarCount(0);
		if (data is UserHeroData)
		{
			UserHeroData userHeroData = data as UserHeroData;
			int element = userHeroData.GetInfo().element;
			if (element > 0 && this.element != null)
			{
				this.element.spriteName = Const.HERO_ELEMTNTS[element - 1];
			}
			if (jobTag != null)
			{
				jobTag.spriteName = Const.HERO_JOB[userHeroData.GetInfo().job - 1];
			}
			if (strengthLv != null)
			{
				strengthLv.text = ((userHeroData.strLevel != 0) ? $"+{userHeroData.strLevel}" : string.Empty);
			}
			if (textHeroName != null)
			{
				textHeroName.text = userHeroData.GetName();
			}
			if (textHeroLevel != null)
			{
				textHeroLevel.text = ((userHeroData != null) ? $"Lv.{userHeroData.level}" : string.Empty);
			}
			if (star != null)
			{
				star.SetLevelStarCount(userHeroData.GetStar());
			}
		}
	}
}
