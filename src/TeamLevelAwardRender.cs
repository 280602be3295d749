/*
 * A variant of ItemRender for award slots: after base initialisation it hides the star,
 * strengthen-level and collection decorations and disables scaling.
 */
using UnityEngine;

public class TeamLevelAwardRender : ItemRender
{
    public TeamLevelAwardRender():base()
	{
	}
	
	protected override void Initialite()
	{
		base.Initialite();
		starCount.enabled = false;
		strengthenLevel.enabled = false;
		starSprite.enabled = false;
		collectionTag.enabled = false;
		collectionTip.enabled = false;
		scaling = false;
	}
}
