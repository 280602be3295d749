/*
 * Fills an element card from an IPackageData: its name, icon, stars and strengthen level, then
 * tags that depend on the concrete data type (hero, equipment, skill, musou, skill info, equip
 * info). UITemplate hands data to OnDataChange, which forwards it to SetInfo, and null data resets
 * the card through SetEmptyElement. Every widget SetInfo touches is found by path in Initialite,
 * so those lookups have to succeed first. Public setters toggle the mask, check, formation, new
 * and element tags independently of SetInfo. OnPress plays a click on short taps and shrinks the
 * card slightly while it is held.
 */
using UnityEngine;

public class ElementInfo : UITemplate
{
	protected UISprite infoBackGround;
    protected UILabel name;
    protected AwardStar stars;
    protected UISprite inFormationTag;
    protected UILabel strengthenInfo;
    protected UISprite mask;
    protected UISprite jobTag;
    protected UITexture picture;
    protected UILabel levelInfo;
    protected UISprite levelBackground;
    protected UISprite glow;
    protected UILabel hostName;
    protected UISprite hostBG;
    protected UISprite elementTag;
    protected UISprite checkTag;
    protected UISprite newTag;
    protected UILabel newTip;
	
	public bool useSmallIcon = false;
	
	/// <summary>
	/// Touch position captured when a press begins; OnPress compares the release position with it
	/// to tell a tap from a drag.
	/// </summary>
	private Vector2 preHitPos;
    /// <summary>
    /// Local position the strengthen label is moved to when equipment or skill data is shown; no
    /// branch moves it back for other kinds.
    /// </summary>
    public Vector3 equipStrengthenLocation = new Vector3(62f, 62.22f, 0f);
    private float elementInfoOffset = -1;
    public bool scaling = true;
    /// <summary>
    /// Looks up each widget by a path under a child named ElementInfo and routes this object's
    /// clicks to ButtonClickHandler. SetInfo and SetEmptyElement use several of these fields
    /// without a null check, so those paths have to exist in the prefab for those calls to succeed.
    /// </summary>
    protected override void Initialite()
    {
        base.Initialite();
		UIEventListener.Get(this.gameObject).onClick = ButtonClickHandler;
        infoBackGround = ObjectUtil.Find<UISprite>("ElementInfo/InfoBoard/BackGround", transform);
        name = ObjectUtil.Find<UILabel>("ElementInfo/InfoBoard/Name", transform);
        stars = ObjectUtil.Find<AwardStar>("ElementInfo/InfoBoard/Stars", transform);
        inFormationTag = ObjectUtil.Find<UISprite>("ElementInfo/ChosenTag", transform);
        strengthenInfo = ObjectUtil.Find<UILabel>("ElementInfo/StrengthenInfo", transform);
        mask = ObjectUtil.Find<UISprite>("ElementInfo/Mask", transform);
        jobTag = ObjectUtil.Find<UISprite>("ElementInfo/Tag", transform);
        picture = ObjectUtil.Find<UITexture>("ElementInfo/Picture", transform);
        levelInfo = ObjectUtil.Find<UILabel>("ElementInfo/LevelInfo", transform);
        levelBackground = ObjectUtil.Find<UISprite>("ElementInfo/LevelBackground", transform);
        hostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", transform);
        hostBG = ObjectUtil.Find<UISprite>("ElementInfo/HostInfo/BackGround", transform);
        elementTag = ObjectUtil.Find<UISprite>("ElementInfo/ElementTag", transform);
        checkTag = ObjectUtil.Find<UISprite>("ElementInfo/CheckTag", transform);
        newTag = ObjectUtil.Find<UISprite>("ElementInfo/NewInfo/NewTag", transform);
        newTip = ObjectUtil.Find<UILabel>("ElementInfo/NewInfo/NewTip", transform);
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);

        SetInfo(data as IPackageData);
    }

    /// <summary>
    /// Common fields are written first, then the concrete type picks the tags. The hero branch and
    /// the equipment/skill branch return early. The musou, SkillInfoData and EquipInfoData blocks
    /// do not return, so data matching more than one of them gets each matching block applied in
    /// that order.
    /// </summary>
    public void SetInfo(IPackageData data)
    {
        if (data == null)
		{
			SetEmptyElement();
			return;
		}
			
		SetElementName(data.GetName());
        SetPhoto(data.GetIcon());        
        SetStar(data.GetStar());
        if (strengthenInfo != null)
        {
            // Only data that also implements IStrengthData shows a level: level 3 shows "+3", and
            // level 0 leaves the label enabled but empty.
            IStrengthData tmp = data as IStrengthData;
            if (tmp != null)
            {
                int strengthenLevel = tmp.GetStrLevel();
                strengthenInfo.enabled = true;
                strengthenInfo.text = strengthenLevel > 0 ? "+" + strengthenLevel.ToString() : string.Empty;
            }
            else
                strengthenInfo.enabled = false ;
        }
        UserHeroData hero = data as UserHeroData;
        if (hero != null)
        {
            int jobid = hero.GetInfo().job;
            levelInfo.text = "LV" + hero.level;
            // The level background marks a hero at its maximum level, for example level 60 when
            // maxLevel is 60.
            if (levelBackground != null) levelBackground.enabled = hero.GetInfo().maxLevel == hero.level;
            jobTag.enabled = true;
            // Job ids are 1-based indexes into HERO_JOB, so job 2 reads entry 1; a job of 0 clears
            // the sprite name.
            jobTag.spriteName = jobid > 0 ? Const.HERO_JOB[jobid - 1] : null;
            hostName.text = string.Empty;
            hostBG.enabled = false;
            elementTag.enabled = true;
            // Elements are also 1-based, so element 1 reads entry 0 of HERO_ELEMTNTS.
            elementTag.spriteName = Const.HERO_ELEMTNTS[hero.GetInfo().element - 1];
            return;
        }
        UserEquipData equip = data as UserEquipData;
        UserSkillData skill = data as UserSkillData;

        if (equip != null || skill != null)
        {
            // The host comes from whichever of equip or skill is set, and equip is checked first.
            UserHeroData host = equip != null ? equip.GetHost() : skill.GetHost();
            string hostStr = host == null ? string.Empty : host.GetName();
            // Host names longer than five characters are cut to their first four plus "..": a
            // six-letter name becomes four letters and "..".
            if (!string.IsNullOrEmpty(hostStr) && hostStr.Length > 5)
            {
                hostStr = hostStr.Substring(0, 4) + "..";
            }
            hostName.enabled = true;
            hostName.text = hostStr;
            // The host background shows only when there is a host.
            hostBG.enabled = host == null ? false : true;
            if (inFormationTag != null)
                inFormationTag.enabled = false;
            levelInfo.text = string.Empty;
            if (levelBackground != null) levelBackground.enabled = false;
            // Equipment and skills both move the strengthen label to equipStrengthenLocation.
            strengthenInfo.transform.localPosition = equipStrengthenLocation;

            if (equip != null)
            {
                jobTag.enabled = true;
                // Equipment slots are 1-based indexes into EQUIP_SLOT_TAG.
                jobTag.spriteName = Const.EQUIP_SLOT_TAG[equip.GetInfo().slot - 1];
            }
            else
            {
                int jobid = skill.GetInfo().job;
                jobTag.enabled = true;
                // A skill with job 0 falls back to entry 3; any other job uses job - 1, so job 2
                // reads entry 1.
                jobTag.spriteName = Const.HERO_JOB[jobid == 0 ? 3 : jobid - 1];
            }
			
            elementTag.enabled = false;
            return;
        }
        else if ((data as UserMusouData) != null)
        {
            UserMusouData musou = data as UserMusouData;
            int element = musou.GetAttackElement();
            hostName.text = string.Empty;
            hostBG.enabled = false;
            inFormationTag.enabled = false;
            levelInfo.text = string.Empty;
            if (levelBackground != null) levelBackground.enabled = false ;
            strengthenInfo.text = string.Empty;
            elementTag.enabled = false;

            // For musou data the job tag shows the attack element instead; element 0 hides it.
            jobTag.enabled = element == 0 ? false : true;
            if (element != 0)
            {
                jobTag.spriteName = Const.HERO_ELEMTNTS[element - 1];
            }
        }
        if ((data as SkillInfoData) != null)
        {
            SkillInfoData skillInfo = data as SkillInfoData;
			// Only TYPE_3 skill info takes its attack element. Every other type is treated as
			// element 0, which hides the job tag.
			int element = skillInfo.type == SkillInfoDataBase.TYPE_3
				? skillInfo.GetAttackElement()
				: 0;
			hostName.text = string.Empty;
            hostBG.enabled = false;
            if (inFormationTag != null) inFormationTag.enabled = false;
			if (levelInfo != null) levelInfo.text = string.Empty;
			if (levelBackground != null) levelBackground.enabled = false;
            elementTag.enabled = false;

            jobTag.enabled = element == 0 ? false : true;
            if (element != 0)
            {
                jobTag.spriteName = Const.HERO_ELEMTNTS[element - 1];
            }
        }
		if ((data as EquipInfoData) != null)
        {
			hostName.text = string.Empty;
            hostBG.enabled = false;
            if (inFormationTag != null) inFormationTag.enabled = false;
            levelInfo.text = string.Empty;
            if (levelBackground != null) levelBackground.enabled = false;
            jobTag.enabled = false;
            elementTag.enabled = false;
        }

    }

    /// <summary>
    /// Puts the card in its empty-slot state: the default icon, the first background, zero stars,
    /// cleared texts and hidden tags and host. The mask is hidden by deactivating its GameObject.
    /// </summary>
    protected void SetEmptyElement() 
	{
        jobTag.enabled = false;
        inFormationTag.enabled = false;
        strengthenInfo.enabled = false;
		picture.mainTexture = Util.GetIconTexture("GOD_yxqh_tubiao_3", false);
		levelInfo.text = string.Empty;
        if (levelBackground != null) levelBackground.enabled = false;
		infoBackGround.spriteName = Const.AWARD_GROUND_NAMES[0];
		hostName.enabled = false;
		hostBG.enabled = false;
		hostName.text = string.Empty;
		mask.gameObject.SetActive(false);
		name.text = string.Empty;
		stars.SetLevelStarCount(0);
		elementTag.enabled = false;
	}
	
	
    public void SetElementName(string elementName)
    {
        if (name != null)
        {
			name.enabled = true;
			// Names longer than seven characters keep their first six plus "..", so a
			// nine-character name shows as eight characters.
			if (elementName.Length > 7)
			{
				elementName = elementName.Substring(0, 6) + "..";
			}
            name.text = elementName;
        }
    }

    public void SetStar(int star)
    {
        if (stars != null)
            stars.SetLevelStarCount(star);
        if (infoBackGround != null)
            infoBackGround.spriteName = Const.AWARD_GROUND_NAMES[Mathf.Min(star, Const.AWARD_GROUND_NAMES.Length - 1)];
    }

    public void SetPhoto(string photoName)
    {
        if (picture != null)
		{
            // useSmallIcon is passed on to choose which icon texture is loaded.
            picture.mainTexture = Util.GetIconTexture(photoName, useSmallIcon);
		}
    }

    public void SetMask(bool isMask)
    {
        if (mask != null)
        {
            mask.enabled = isMask;
            // The sprite and its GameObject are both toggled. SetEmptyElement only deactivates the
            // GameObject, so SetMask(true) is what shows the mask again.
            mask.gameObject.SetActive(isMask);
        }
    }

    public void SetCheck(bool isCheck)
    {
        if (checkTag != null)
        {
            checkTag.enabled = isCheck;
        }
    }


    public void SetFormationInfo(int inFormation)
    {
        if (inFormationTag != null)
        {
            // 0 or less hides the tag, 1 uses the first sprite, and any other positive value uses
            // the second.
            inFormationTag.enabled = inFormation > 0 ? true : false;
            inFormationTag.spriteName = inFormation ==1? "GOD_yxxx_tubiao_chuzhan" : "GOD_yxxx_tubiao_chuzhan1";
        }
    }

    public void SetNewInfo(bool isNew)
    {
        if (newTag != null && newTip != null)
        {
            newTag.enabled = isNew;
            newTip.enabled = isNew;
        }
    }
    
    public void SetSkillElement(int element)
    {
        if (jobTag != null)
        {
            jobTag.enabled = element > 0 ? true : false;
            // Uses the same 1-based element index as SetInfo; 0 or a negative value hides the tag.
            if (element > 0) jobTag.spriteName = Const.HERO_ELEMTNTS[element - 1];
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        // The click sound plays on release only when the card is not selected and the pointer
        // moved less than 5 pixels since the press, so drags stay silent.
        if (!selected && !isPressed)
        {
            if ((UICamera.lastTouchPosition - preHitPos).magnitude < 5)
            {
                AudioManager.instance.PlayClip("ui/click");
            }
        }
        if (isPressed)
        {
            preHitPos = UICamera.lastTouchPosition;
        }
        // An unselected card with scaling on tweens to 98% over 0.1 s while pressed and back to
        // full size on release. Otherwise the scale snaps to one.
        if (!selected && scaling)
        {
            TweenScale.Begin(gameObject, 0.1f, isPressed ? 0.98f * Vector3.one : Vector3.one);
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }
}
