/*
 * Drives one shared tip panel that every TipsHandler reuses. ShowTips stores the tip type, the
 * data object and the target GameObject, then calls SetTips. SetTips switches child widgets on or
 * off, fills them from the data and calls SetPosition. SetPosition sizes the backgrounds by type
 * and measured text, then places the panel at the cursor, kept on screen. Update fades the panel
 * in over a short time while the pointer's last hit collider belongs to the target, and hides it
 * as soon as it does not. SetAlpha is the only place alpha changes, and it clears the target
 * whenever the panel is hidden.
 */
using UnityEngine;

public class TipsManager : MonoBehaviour {
    
    public UILabel text;
    public UISprite        background;
    public Transform  curEquipDetail;
    public Transform  curProperty2;
    public UILabel    curPropertyTitle2;
    public UILabel    curPropertyValue2;
    public Transform  curProperty3;
    public UILabel    curPropertyTitle3;
    public UILabel    curPropertyValue3;
    public Transform  curProperty1;
    public UILabel    curPropertyTitle1;
    public UILabel    curPropertyValue1;
    public Transform  heroBaseProperty;
    public UILabel    valueAttack;
    public UILabel    valueDefense;
    public UILabel    valueLife;
    public UILabel    valueSkilledAttack;
    public UILabel    valueSkilledDefense;
    public UISprite    midBackGround;
    public UILabel    itemDesc;
    public UILabel    sourceDesc;
    public UISprite        elementTag;
    public ItemRender        itemInfo;
    public UISprite          frame;
    public UISprite        collectionTag;
    public UILabel    collectionTip;
    public UILabel    numCount;
    public UILabel    strengthenLevel;
    public Transform  star;
    public UILabel    starCount;
    public UILabel    itemName;
    public UISprite        jobTag;
    public Transform  lethalSkillInfo;
    public UITexture          lethalSkillIcon;
    public UISprite        priceTag;
    public UILabel    priceValue;
    public UILabel    desc;
    public UILabel    subSystemDesc;
    public Transform    topArea;
	public UIRichText	adventureDesc;
	
    /// <summary>
    /// Holds the cursor's viewport point first, then the panel's rounded local position.
    /// </summary>
    protected Vector3 mPos;
    protected Vector3 clickPos;
    protected Vector3 mSize = Vector3.zero;
    protected Transform mTrans;
    /// <summary>
    /// Owner of the current tip; SetAlpha(0) sets it back to null, so a hidden panel stays hidden
    /// until the next ShowTips.
    /// </summary>
    protected GameObject targetGO;
    
    public Camera uiCamera;
    public BoxCollider boxCollider;
    
    private UIWidget[] mWidgets;
    /// <summary>
    /// Fade-in duration in seconds.
    /// </summary>
    private float timeAlpha0ToAlpha1 = 0.1f;
    private float createTime;
    /// <summary>
    /// Starts at -1 so the SetAlpha(0) call in Start is not skipped by the same-value check.
    /// </summary>
    private float alphaValue = -1f;
    
    private CommonTipsType curType;
    private object curObj;
    
    private float priceOffset = 55f;
    
    /// <summary>
    /// Indexed by (int)curType, so the rows must follow CommonTipsType order. Only x, the panel
    /// width, is read.
    /// </summary>
    private Vector2[] backGroundSize = new Vector2[] {
        new Vector2(305f, 278f), //HeroTips,
        new Vector2(305f, 218f), //EquipTips
        new Vector2(380f, 198f), //GoodsTips
        new Vector2(340f, 202f), //PassiveSkillTips
        new Vector2(380f, 147f), //LethalSkillTips
        new Vector2(264f, 82f), //Text
        new Vector2(157f, 88f)  //TeamTipsText
    };
    
    /// <summary>
    /// Also indexed by (int)curType. These are the middle-area heights; for types other than hero,
    /// equip and text, SetPosition replaces them with itemDesc height plus 13.
    /// </summary>
    private int[] midHeight = new int[] {
        130, //HeroTips,
        80, //EquipTips
        60, //GoodsTips
        64, //PassiveSkillTips
        60, //LethalSkillTips
        10,
        0
    };

    /// <summary>
    /// Set in Start; until then ShowTips returns without doing anything.
    /// </summary>
    public static TipsManager instance = null;


        
    /// <summary>
    /// Looks up each child by its path under this transform, overwriting any value set in the
    /// inspector. The fields text, background, uiCamera and boxCollider are not looked up here.
    /// </summary>
    void Awake()
    {

        
        
        curEquipDetail = ObjectUtil.Find<Transform>("MidArea/CurEquipDetail", transform);
        curProperty2 = ObjectUtil.Find<Transform>("MidArea/CurEquipDetail/CurProperty2", transform);
        curPropertyTitle2 = ObjectUtil.Find<UILabel>("MidArea/CurEquipDetail/CurProperty2/CurPropertyTitle2", transform);
        curPropertyValue2 = ObjectUtil.Find<UILabel>("MidArea/CurEquipDetail/CurProperty2/CurPropertyValue2", transform);
        curProperty3 = ObjectUtil.Find<Transform>("MidArea/CurEquipDetail/CurProperty3", transform);
        curPropertyTitle3 = ObjectUtil.Find<UILabel>("MidArea/CurEquipDetail/CurProperty3/CurPropertyTitle3", transform);
        curPropertyValue3 = ObjectUtil.Find<UILabel>("MidArea/CurEquipDetail/CurProperty3/CurPropertyValue3", transform);
        curProperty1 = ObjectUtil.Find<Transform>("MidArea/CurEquipDetail/CurProperty1", transform);
        curPropertyTitle1 = ObjectUtil.Find<UILabel>("MidArea/CurEquipDetail/CurProperty1/CurPropertyTitle1", transform);
        curPropertyValue1 = ObjectUtil.Find<UILabel>("MidArea/CurEquipDetail/CurProperty1/CurPropertyValue1", transform);
        heroBaseProperty = ObjectUtil.Find<Transform>("MidArea/HeroBaseProperty", transform);
        valueAttack = ObjectUtil.Find<UILabel>("MidArea/HeroBaseProperty/Attack/ValueAttack", transform);
        valueDefense = ObjectUtil.Find<UILabel>("MidArea/HeroBaseProperty/Defense/ValueDefense", transform);
        valueLife = ObjectUtil.Find<UILabel>("MidArea/HeroBaseProperty/Life/ValueLife", transform);
        valueSkilledAttack = ObjectUtil.Find<UILabel>("MidArea/HeroBaseProperty/SkilledAttack/ValueSkilledAttack", transform);
        valueSkilledDefense = ObjectUtil.Find<UILabel>("MidArea/HeroBaseProperty/SkilledDefense/ValueSkilledDefense", transform);
        midBackGround = ObjectUtil.Find<UISprite>("MidArea/MidBackGround", transform);
        itemDesc = ObjectUtil.Find<UILabel>("MidArea/ItemDesc", transform);
        sourceDesc = ObjectUtil.Find<UILabel>("BottomArea/SourceDesc", transform);
        elementTag = ObjectUtil.Find<UISprite>("TopArea/ElementTag", transform);
        itemInfo= ObjectUtil.Find<ItemRender>("TopArea/ItemInfo", transform);
        frame = ObjectUtil.Find<UISprite>("TopArea/ItemInfo/ItemInfo/Frame", transform);
        collectionTag = ObjectUtil.Find<UISprite>("TopArea/ItemInfo/ItemInfo/CollectionInfo/CollectionTag", transform);
        collectionTip = ObjectUtil.Find<UILabel>("TopArea/ItemInfo/ItemInfo/CollectionInfo/CollectionTip", transform);
        numCount = ObjectUtil.Find<UILabel>("TopArea/ItemInfo/ItemInfo/NumCount", transform);
        strengthenLevel = ObjectUtil.Find<UILabel>("TopArea/ItemInfo/ItemInfo/StrengthenLevel", transform);
        star = ObjectUtil.Find<Transform>("TopArea/ItemInfo/ItemInfo/Star", transform);
        starCount = ObjectUtil.Find<UILabel>("TopArea/ItemInfo/ItemInfo/Star/StarCount", transform);
        itemName = ObjectUtil.Find<UILabel>("TopArea/ItemName", transform);
        jobTag = ObjectUtil.Find<UISprite>("TopArea/JobTag", transform);
        lethalSkillInfo = ObjectUtil.Find<Transform>("TopArea/LethalSkillInfo", transform);
        lethalSkillIcon = ObjectUtil.Find<UITexture>("TopArea/LethalSkillInfo/LethalSkillIcon", transform);
        priceTag = ObjectUtil.Find<UISprite>("TopArea/PriceTag", transform);
        priceValue = ObjectUtil.Find<UILabel>("TopArea/PriceTag/PriceValue", transform);
        desc = ObjectUtil.Find<UILabel>("TopArea/Desc", transform);
        subSystemDesc = ObjectUtil.Find<UILabel>("TopArea/SubSystemDesc", transform);
        topArea = ObjectUtil.Find<Transform>("TopArea", transform);
        adventureDesc = ObjectUtil.Find<UIRichText>("AdventureTxt", transform);
                
    }

    
    // Use this for initialization
    void Start () {
        instance = this;
        mTrans = transform;
        if(uiCamera == null){
            uiCamera = UIManager.ForwardCamera.camera;
        }
        
        // Includes inactive children, so widgets that SetTips switches on later still fade with
        // the rest.
        mWidgets = GetComponentsInChildren<UIWidget>(true);
        SetAlpha(0f);
	}
	
    /// <summary>
    /// Writes the alpha into every widget's color and remembers the value, so repeated calls with
    /// the same value cost nothing.
    /// </summary>
    private void SetAlpha(float val)
    {
        if (val == alphaValue)
        {
            return;
        }
        foreach (UIWidget w in mWidgets)
        {
            Color color = w.color;
            color.a = val;
            w.color = color;
        }
        alphaValue = val;
        if (alphaValue == 0f)
        {
            targetGO = null;
        }


    }
    
	// Update is called once per frame
	void Update () {
        Collider collider = UICamera.lastHit.collider;
        // The panel is hidden when nothing is under the pointer or the hit object is not the tip's
        // target.
        if (collider == null || (collider != null && collider.gameObject != targetGO))
        {
            SetAlpha(0);
            return;
        }
        
        // Seconds since ShowTips as a share of the fade time; 0.05 s gives 0.5, and anything past
        // 0.1 s is clamped to full alpha.
        float num = (Time.time - createTime) / timeAlpha0ToAlpha1;
        if (targetGO != null)
        {
            SetAlpha(Mathf.Clamp01(num));
        }

    }

    /// <summary>
    /// Sizes the background, the middle area and the description widths for the current type, then
    /// moves the panel to the cursor.
    /// </summary>
    private void SetPosition()
    {
        
        Vector3 localPosition = Vector3.zero;
        // For EquipTips the width is 305, so midBackGround is 293 wide and both description labels
        // are 277 wide.
        background.width = Mathf.FloorToInt(this.backGroundSize[(int)this.curType].x);
        this.midBackGround.width = Mathf.FloorToInt(this.backGroundSize[(int)this.curType].x) - 12;
        this.midBackGround.height = this.midHeight[(int)this.curType];
        this.sourceDesc.width = (this.itemDesc.width = Mathf.FloorToInt(this.backGroundSize[(int)this.curType].x) - 28);
        // The values are discarded; reading processedText has the labels process their text at the
        // new widths before their heights are used below.
        string processedText = this.sourceDesc.processedText;
        processedText = this.itemDesc.processedText;
        if (this.curType != CommonTipsType.HeroTips && this.curType != CommonTipsType.EquipTips && this.curType != CommonTipsType.Text)
        {
            this.midBackGround.height = this.itemDesc.height + 13;
        }
        localPosition = this.midBackGround.transform.localPosition;
        // Puts sourceDesc 12 units below the bottom of the middle area.
        localPosition.y -= (float)this.midBackGround.height + 12f;
        localPosition.x = this.sourceDesc.transform.localPosition.x;
        this.sourceDesc.transform.localPosition = localPosition;
        if (this.curType == CommonTipsType.LethalSkillTips)
        {
            this.background.height = 100 + this.itemDesc.height;
        }
        else
        {
            // For example, an equip tip with a mid height of 80 and a 20-high source line gets a
            // background height of 200. A disabled middle area or empty source text adds nothing.
            this.background.height = 100 + (this.midBackGround.enabled ? this.midBackGround.height : 0) + ((this.sourceDesc.text != string.Empty) ? this.sourceDesc.height : 0);
        }
        if (this.curType == CommonTipsType.Text)
        {
            // Text tips ignore the sizes above and wrap the rich text with a 40-unit margin each
            // way.
            background.height = adventureDesc.GetTextHeight()+ 40;
            background.width = adventureDesc.GetTextWidth() + 40;
         }
		this.mPos = Input.mousePosition;
		this.mPos.x = Mathf.Clamp01(this.mPos.x / (float)Screen.width);
		this.mPos.y = Mathf.Clamp01(this.mPos.y / (float)Screen.height);
		// num2 converts screen pixels to UI units. With an orthographic size of 320 at unit scale
		// and a 640-pixel-high screen, num2 is 1, so a 305-wide panel on a 1000-pixel-wide screen
		// spans 0.305 of the viewport.
		float num = this.uiCamera.orthographicSize / this.mTrans.parent.lossyScale.y;
		float num2 = (float)Screen.height * 0.5f / num;
		this.mSize.x = (float)this.background.width;
		this.mSize.y = (float)this.background.height;
		Vector2 vector = new Vector2(num2 * this.mSize.x / (float)Screen.width, num2 * this.mSize.y / (float)Screen.height);


		// Keeps x + width ≤ 1 and y − height ≥ 0 in viewport units. A cursor at x 0.9 with a width
		// of 0.305 is moved to 0.695.
		this.mPos.x = Mathf.Min(this.mPos.x, 1f - vector.x);
		this.mPos.y = Mathf.Max(this.mPos.y, vector.y);
		this.mTrans.position = this.uiCamera.ViewportToWorldPoint(this.mPos);
		this.mPos = this.mTrans.localPosition;
		// Whole-unit local coordinates; z is then fixed at 50.
		this.mPos.x = Mathf.Round(this.mPos.x);
		this.mPos.y = Mathf.Round(this.mPos.y);
		this.mPos.z = 50f;
		this.mTrans.localPosition = this.mPos;
		// Right-aligns the price tag inside the background: its x is the background's right edge
		// minus the tag width, the value width and priceOffset.
		this.priceTag.transform.localPosition = new Vector3(this.background.transform.localPosition.x + (float)this.background.width - (float)this.priceTag.width - (float)this.priceValue.width - this.priceOffset, this.priceTag.transform.localPosition.y, this.priceTag.transform.localPosition.z);
    }
    
    
    /// <summary>
    /// Must run after curType and curObj are set. Widget visibility is reset for each type before
    /// content is filled, so nothing is left over from the previous tip type.
    /// </summary>
    public void SetTips()
    {
        heroBaseProperty.gameObject.SetActive(curType == CommonTipsType.HeroTips);
        curEquipDetail.gameObject.SetActive(curType == CommonTipsType.EquipTips);
        // These types do not use itemDesc, so it is emptied; SetPosition then measures it as
        // empty.
        if(curType == CommonTipsType.HeroTips || curType == CommonTipsType.EquipTips || curType == CommonTipsType.Text){
            itemDesc.text = string.Empty;
        }
        
        desc.gameObject.SetActive(curType == CommonTipsType.EquipTips);
        elementTag.gameObject.SetActive(curType == CommonTipsType.HeroTips);
        jobTag.gameObject.SetActive(curType == CommonTipsType.HeroTips || curType == CommonTipsType.PassiveSkillTips);
        lethalSkillInfo.gameObject.SetActive(curType == CommonTipsType.LethalSkillTips);
        itemInfo.gameObject.SetActive(curType != CommonTipsType.LethalSkillTips && curType != CommonTipsType.Text);
        // Lethal skill and text tips show no source line; an empty sourceDesc adds no height in
        // SetPosition.
        if(curType == CommonTipsType.LethalSkillTips || curType == CommonTipsType.Text){
            sourceDesc.text = string.Empty;
        }

        adventureDesc.gameObject.SetActive(curType == CommonTipsType.Text);
        itemName.enabled = (curType != CommonTipsType.Text);
        midBackGround.enabled = (curType != CommonTipsType.Text);
        
        midBackGround.gameObject.SetActive(true);
        topArea.gameObject.SetActive(true);
        switch (curType) {
        case CommonTipsType.HeroTips:
            HeroInfoData hero = curObj as HeroInfoData;
                        
            itemInfo.data=hero;
            itemInfo.alwaysShowNum = false;
            itemName.text = hero.name;
            // job and element are 1-based, so job 1 reads HERO_JOB[0].
            jobTag.spriteName = Const.HERO_JOB[hero.job - 1];
            elementTag.spriteName = Const.HERO_ELEMTNTS[hero.element - 1];
            valueLife.text = hero.hp.ToString();
            valueAttack.text = hero.ap.ToString();
            valueSkilledAttack.text = hero.sp.ToString();
            valueDefense.text = hero.ac.ToString();
            valueSkilledDefense.text = hero.sc.ToString();
            sourceDesc.text = Localization.Get("commonTips_source") + hero.source;
            break;
        case CommonTipsType.EquipTips:               
            EquipInfoData equip = curObj as EquipInfoData;
            // Accepts either static equip info or a player's equip record, which is resolved
            // through GetInfo; any other object is only logged.
            if (equip == null)
            {
                UserEquipData ued = curObj as UserEquipData;
                if (ued != null)
                {
                    equip = ued.GetInfo();
                }else{
                    Debug.Log("Null data!");
                    break;
                }
            }
            itemInfo.data = equip;
            itemInfo.alwaysShowNum = false;
            itemName.text = equip.name;
            
            desc.text = Localization.Get("commonTips_equipDesc")+Localization.Get("commonTips_equip" + equip.slot);
            priceValue.text = equip.GetPrice().ToString();
            SetEquipProperty(curPropertyTitle1, curPropertyTitle2, curPropertyTitle3, curPropertyValue1, curPropertyValue2, curPropertyValue3, equip);
            sourceDesc.text = Localization.Get("commonTips_source") + equip.source;
            break;
        case CommonTipsType.GoodsTips:                    
            
                UserItemData uid = curObj as UserItemData;
                // Name, description and source come from the special-item table, looked up by the
                // item's type and id.
                SpecialItemInfoData spd = StaticData.Instance.GetSpecialItem(uid.itemType, uid.itemId);
                itemInfo.data = uid;
                itemName.text = spd.name;
                itemDesc.text = spd.desc;
                sourceDesc.text = Localization.Get("commonTips_source") + spd.source;
            
            break;
        case CommonTipsType.PassiveSkillTips:
            SkillInfoData skill = curObj as SkillInfoData;
            if (skill == null)
            {
                UserSkillData usd = curObj as UserSkillData;
                if (usd != null)
                {
                    skill = usd.GetInfo();
                } else {
                    Debug.Log("Invalid Data!");
                    break;
                }
            }            
            
            itemInfo.data = skill;
            itemInfo.alwaysShowNum = false;
            itemName.text = skill.name;
            // A skill job of 0 uses the sprite at index 3; job n otherwise uses index n - 1.
            jobTag.spriteName = Const.HERO_JOB[skill.job == 0 ? 3 : (skill.job - 1)];
            priceValue.text = skill.GetPrice().ToString();
            
            itemDesc.text = skill.desc;
            sourceDesc.text = Localization.Get("commonTips_source") + skill.source;
            
            break;
        case CommonTipsType.LethalSkillTips:
            SkillInfoData lethalSkill = curObj as SkillInfoData;
            
            itemName.text = lethalSkill.name;
            itemDesc.text = lethalSkill.GetSkillDescribe();
            lethalSkillIcon.mainTexture = Util.GetIconTexture(lethalSkill.icon, true);
            break;
        case CommonTipsType.Text:
            string tips = curObj as string;
			// Wildcards in the stored string are translated before display; adventureDesc's text
			// size later sets the background size.
			adventureDesc.text = Util.TranslateWildcard(tips);
            break;

        default:
            break;
        }
        // Runs last because it measures the label text filled in above.
        SetPosition();
        
    }
    
    /// <summary>
    /// A null equip hides all six labels. Otherwise, when the count of valid property indices
    /// matches GetValidPropertyNumber, it fills three pairs from the first three indices. For
    /// example, a property value of 12 shows as "+12" next to its localized name and a colon.
    /// </summary>
    private void SetEquipProperty(UILabel title1, UILabel title2, UILabel title3, UILabel value1, UILabel value2, UILabel value3, EquipInfoData equip)
    {
        bool flag = equip == null;
        value3.enabled = !flag;
        value2.enabled = !flag;
        value1.enabled = !flag;
        title3.enabled = !flag;
        title2.enabled = !flag;
        title1.enabled = !flag;
        if (equip == null) 
            return;
        
        int[] validId = equip.GetValidProperty();
        if(validId.Length != equip.GetValidPropertyNumber()){
            return;
        }
        
        title1.text = Localization.Get(equip.GetPropertyNameByIndex(validId[0])) + ":";
        value1.text = "+" + equip.GetPropertyByIndex( validId[0] ).ToString();
        
        title2.text = Localization.Get(equip.GetPropertyNameByIndex(validId[1])) + ":";
        value2.text = "+" + equip.GetPropertyByIndex( validId[1] ).ToString();
        
        title3.text = Localization.Get(equip.GetPropertyNameByIndex(validId[2])) + ":";
        value3.text = "+" + equip.GetPropertyByIndex( validId[2] ).ToString();
    }
    
    /// <summary>
    /// Ignores calls before Start has set instance, and calls with null data or target.
    /// </summary>
    public static void ShowTips(CommonTipsType type, object obj, GameObject go)
    {
        
        if (instance == null)
        {
            return;
        }
        
        if (obj == null || go == null)
        {
            return;
        }
        
        instance.curType = type;
        instance.curObj = obj;
        instance.createTime = Time.time;
        // SetAlpha(0) clears targetGO, so the new target must be assigned after it.
        instance.SetAlpha(0f);
        instance.targetGO = go;
        instance.SetTips();
    }
    
}
