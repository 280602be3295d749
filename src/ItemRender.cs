/*
 * Renders an item slot from IPackageData: a frame chosen by star grade, the icon, star count,
 * name, quantity and strengthen level. Null data shows an empty slot with a plus icon. Widgets
 * assigned in the Inspector are kept, and missing ones are found by name in Initialite.
 * OnDataChange re-enables the labels before each fill, so a render reused after empty data shows
 * them again. Presses give a click on short taps and a scale tween relative to the scale captured
 * at start-up.
 */
using UnityEngine;

public class ItemRender : UITemplate
{
    public UISprite frame;
    public UITexture itemPic;
    public UILabel strengthenLevel;
	public UILabel starCount;
	public UISprite starSprite;
    public UILabel numCount;
    public UILabel labelName;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UISprite mask;
    public TweenScale collectionScaler;
    public UISprite plusIcon;
    public UISprite relationTag;

    /// <summary>
    /// Backing field for alwaysShowNum. Setting it directly skips the numCount activation done by
    /// the property setter.
    /// </summary>
    public bool _alwaysShowNum = true;
    public bool smallIcon = true;
    /// <summary>
    /// In achieve mode, gold, diamond and sweep card items never show a count.
    /// </summary>
    public bool achieveMode = true;

    /// <summary>
    /// Icon for empty slots; an empty string falls back to the built-in default name.
    /// </summary>
    public string emptyIcon = "GOD_yxqh_tubiao_3";
    /// <summary>
    /// The scale captured in Initialite, so press tweens keep a prefab's own scale instead of
    /// forcing it to one.
    /// </summary>
    private Vector3 baseScale;
    /// <summary>
    /// The search root is a descendant named ItemInfo if there is one. Otherwise it is the only
    /// child when there is exactly one, or else this transform.
    /// </summary>
    protected override void Initialite()
    {
        var parent = ObjectUtil.Find("ItemInfo", transform);

        if (parent == null) parent = transform.childCount == 1 ? transform.GetChild(0) : transform;
        baseScale = transform.localScale;
        if (parent == null) parent = this.transform;
        if (frame == null) frame = ObjectUtil.Find<UISprite>("Frame", parent);
        if (itemPic == null) itemPic = ObjectUtil.Find<UITexture>("ItemPic", parent);
        if (strengthenLevel == null) strengthenLevel = ObjectUtil.Find<UILabel>("StrengthenLevel", parent);
        if (starCount == null) starCount = ObjectUtil.Find<UILabel>("Star/StarCount", parent);
        if (starSprite == null) starSprite = ObjectUtil.Find<UISprite>("Star/StarPic", parent);
        if (numCount == null) numCount = ObjectUtil.Find<UILabel>("NumCount", parent);
        if (labelName == null) labelName = ObjectUtil.Find<UILabel>("LabelName", parent);
        if (collectionTag == null) collectionTag = ObjectUtil.Find<UISprite>("CollectionInfo/CollectionTag", parent);
        if (collectionTip == null) collectionTip = ObjectUtil.Find<UILabel>("CollectionInfo/CollectionTip", parent);
        if (mask == null) mask = ObjectUtil.Find<UISprite>("Mask", parent);
        if (collectionScaler == null) collectionScaler = ObjectUtil.Find<TweenScale>("CollectionInfo", parent);
        if (collectionScaler == null) collectionScaler = ObjectUtil.Find<TweenScale>("CollectionInfo", parent);
        if (plusIcon == null) plusIcon = ObjectUtil.Find<UISprite>("PlusIcon", parent);
        if (relationTag == null) relationTag = ObjectUtil.Find<UISprite>("Relation", parent);
        base.Initialite();
    }

    private bool mFlashMode;
    public void ToggleFlash(bool v)
    {
        // Returns early when the mode is unchanged, so the shader is only looked up and swapped on
        // a real change.
        if (mFlashMode == v) return;
        mFlashMode = v;
        itemPic.shader = v ? Shader.Find("Unlit/Transparent Colored (Flash)")
            : Shader.Find("Unlit/Transparent Colored");
    }

    protected override void OnDataChange(object data)
    {
        // These labels are re-enabled first because the null branch below disables them and a
        // render can be reused.
        if(starCount != null) starCount.enabled = true;
        if(strengthenLevel != null) strengthenLevel.enabled = true;
        if(starSprite != null) starSprite.enabled = true;
        if(numCount != null) numCount.enabled = true;
        if(plusIcon!= null) plusIcon.enabled = false;
        if (data is IPackageData)
        {
            IPackageData iPackageData = data as IPackageData;

            if (frame != null)
            {
                if (data is UserItemData)
                {
                    UserItemData itemData = data as UserItemData;
                    // Items take the frame from their gold star and other data from GetStar. Both
                    // are clamped to the last frame name.
                    frame.spriteName = Const.AWARD_FRAME_NAMES[Mathf.Min(Const.AWARD_FRAME_NAMES.Length - 1, itemData.GetGoldStar())];
                }
                else
                {
                    frame.spriteName = Const.AWARD_FRAME_NAMES[Mathf.Min(Const.AWARD_FRAME_NAMES.Length - 1, iPackageData.GetStar())];
                }
            }
            if (itemPic != null)
            {
                SetPicture(iPackageData.GetIcon());
            }
            if (starCount != null)
            {
                // Only positive star counts are written; zero leaves the text empty and hides the
                // star sprite below.
                starCount.text = iPackageData.GetStar() > 0 ? iPackageData.GetStar().ToString() : string.Empty;
            }
			if (starSprite != null)
			{
				starSprite.enabled = iPackageData.GetStar() > 0 ;
			}
            if (labelName != null)
            {
                labelName.text = iPackageData.GetName();
            }
            if (numCount != null)
            {
                if (data is UserItemData)
                {
                    UserItemData itemData = data as UserItemData;
                    if (achieveMode)
                    {
                        // Counts are also blank when alwaysShowNum is off.
                        if (itemData.IsGold() || itemData.IsDiamond() || itemData.IsSweepCard() || !alwaysShowNum)
                        {
                            numCount.text = string.Empty;
                        }
                        else
                        {
                            // Positive counts show as "x" plus numToString, so 12 shows "x12".
                            numCount.text = iPackageData.GetNumber() > 0 && alwaysShowNum ? "x" + numToString(iPackageData.GetNumber()) : string.Empty;
                        }
                    }
                    else
                    {
                       numCount.text = iPackageData.GetNumber() > 0 && alwaysShowNum  ? "x" + numToString(iPackageData.GetNumber()) : string.Empty;
                    }
                }
                else
                {
                    numCount.text = iPackageData.GetNumber() > 0 && alwaysShowNum ? "x" + numToString(iPackageData.GetNumber())  : string.Empty;
                }
            }
            if (strengthenLevel != null)
            {
                if (data is IStrengthData)
                {
                    IStrengthData tmp = data as IStrengthData;
                    // Strength levels above zero show as "+n"; data without IStrengthData clears
                    // the label.
                    strengthenLevel.text = tmp.GetStrLevel() > 0 ? "+" + tmp.GetStrLevel().ToString() : string.Empty;
                }
                else
                {
                    strengthenLevel.text = string.Empty;
                }
            }
        }
        else if (data == null)
        {
            if (frame != null)
            {
                frame.spriteName = Const.AWARD_FRAME_NAMES[0];
            }
            if (itemPic != null)
            {
                // The empty icon is loaded through SetPicture with the smallIcon flag like any
                // other icon.
                SetPicture(string.IsNullOrEmpty(emptyIcon) ? "GOD_yxqh_tubiao_3" : emptyIcon);
            }
            if (starCount != null)
            {
                starCount.enabled = false;
            }
            if (strengthenLevel != null)
            {
                strengthenLevel.enabled = false;
            }
			if (starSprite != null)
			{
				starSprite.enabled = false;
			}
            if (numCount != null)
            {
                numCount.enabled = false;
            }
            if (collectionTag != null)
            {
                collectionTag.enabled = false;
            }
            if (collectionTip != null)
            {
                collectionTip.enabled = false;
            }
            if (plusIcon != null)
            {
                plusIcon.enabled = true;
            }
            if (labelName != null)
            {
                labelName.text = string.Empty;
            }
            
        }
    }

    protected void SetMask(bool ismask)
    {
        mask.enabled = ismask;
    }

    public void SetPicture(string picName)
    {
        if (itemPic != null)
        {
            itemPic.mainTexture = Util.GetIconTexture(picName, smallIcon);
        }
    }
    private Vector2 preHitPos;
    protected virtual void OnPress(bool isPressed)
    {
        if (!selected && !isPressed )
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
        if (scaling && !selected)
        {
            // Pressed items shrink to 95% of baseScale over 0.1 s. Selected items are not tweened,
            // and their scale is left as it is.
            TweenScale.Begin(gameObject, 0.1f, isPressed ? 0.95f * baseScale : baseScale);
        }
    }

    public void SetRelation(bool isInRelation)
    {
        if (relationTag != null)
        {
            relationTag.enabled = isInRelation;
        }
    }





    public bool scaling = true;
    /// <summary>
    /// Besides storing the flag, the setter activates or deactivates numCount's GameObject, so
    /// numCount must already be found when it is assigned.
    /// </summary>
    public bool alwaysShowNum
    {
        get
        {
            return _alwaysShowNum;
        }
        set
        {
            _alwaysShowNum = value;
            numCount.gameObject.SetActive(_alwaysShowNum);
        }
    }





    /// <summary>
    /// Values of 10000 or more pass their whole number of ten-thousands to the localized
    /// numOverFour format: 25000 passes 2, and 19999 passes 1. Smaller values print in full.
    /// </summary>
    private string numToString(int v)
    {
        int tmp = v / 10000;
        if (tmp >= 1)
        {
            return string.Format(Localization.Get("numOverFour"), tmp);
        }
        else
        {
            return v.ToString();
        }
    }
}
