/*
 * Two small helpers: a template that finds its skill-effect texture, frame sprite and tag sprite
 * once at initialization and sets sprite names on request, and a plain holder for a hero's name,
 * level and star level.
 */
using UnityEngine;


#region 队伍选择中的Tag
public class TeamTag : UITemplate
{
	public UITexture skillEffect;
	public UISprite		skillFrame;
	public UISprite		tag;
	
	protected override void Initialite()
	{
		base.Initialite();
		skillEffect		= ObjectUtil.Find("SkillEffect/Effect", transform).GetComponent<UITexture>();
		skillFrame		= ObjectUtil.Find("SkillEffect/EffectFrame", transform).GetComponent<UISprite>();
		tag				= ObjectUtil.Find("Tag", transform).GetComponent<UISprite>();
	}
	
	public void setTeamTag(string skillFrameName, string skillEffectName, string tagName)
	{
		skillFrame.spriteName		= skillFrameName;
		tag.spriteName				= tagName;
	}
}
#endregion

#region 获取队伍中乘员总等级
public class FriendData
{
	public int level;
	public int starLevel;
	public string heroName = string.Empty;
	
	public FriendData() {}
	public FriendData(string newName,int newLevel,int newStarLevel)
	{	
		level			= newLevel;
		starLevel		= newStarLevel;
		heroName		= newName;
	}
}
#endregion
