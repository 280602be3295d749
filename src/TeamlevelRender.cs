/*
 * Shows a team level as digit sprites over a background chosen by tens of levels. Levels below 10
 * use one digit, and levels below the maximum use two. At the maximum the digits hide and
 * background 11 is used.
 */
using UnityEngine;

public class TeamlevelRender : UITemplate
{
	public UISprite levelBkg;
	public UISprite levelTag0;
	public UISprite levelTag1;
	public UISprite levelTag2;

    protected override void Initialite()
    {
        base.Initialite();

        if (levelBkg == null) levelBkg = ObjectUtil.Find<UISprite>("LevelBkg", transform);
		if (levelTag0 == null) levelTag0 = ObjectUtil.Find<UISprite>("levelTag0", transform);
		if (levelTag1 == null) levelTag1 = ObjectUtil.Find<UISprite>("levelTag1", transform);
		if (levelTag2 == null) levelTag2 = ObjectUtil.Find<UISprite>("levelTag2", transform);
    }
	
	public void SetTeamLevel(int teamLevel)
	{
		SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, teamLevel);	
	}
	private void SetTeamLevelInfo(UISprite tag0, UISprite tag1, UISprite tag2, UISprite bkg, int level)
	{
		string bkgIconStr = "SG_lv{0}_64";
		string labelIconStr = "duwd_n_";
		// Background index is tens plus one: level 37 uses "SG_lv4_64" and shows digit sprites
		// "duwd_n_3" and "duwd_n_7".
		int bkgLevel = level / 10;
		
		// All four sprites are required; if any is missing, nothing changes.
		if (tag0 == null || tag1 == null || tag2 == null || bkg == null)
			return;
		
		bkg.spriteName = string.Format(bkgIconStr, bkgLevel + 1);
		if (level < 10)
		{
			tag0.enabled = tag1.enabled = false;
			tag2.enabled = true;
			// A single-digit level uses only the third tag.
			tag2.spriteName = labelIconStr + level.ToString();
		}
		else if (level < LevelInfoData.GetMaxLevel())
		{
			tag0.enabled = tag1.enabled = true;
			tag2.enabled = false;
			tag0.spriteName = labelIconStr + (level / 10).ToString();
			tag1.spriteName = labelIconStr + (level % 10).ToString();
		}
		else
		{
			//最大级别
			tag0.enabled = tag2.enabled = tag1.enabled = false;
			bkg.spriteName = string.Format(bkgIconStr, 11);
		}
	}
}
