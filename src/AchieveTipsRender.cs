/*
 * Draws one achievement tip and runs its lifetime from the creation time taken in Initialite. The
 * tip fades in over showTime, stays fully opaque, then slides left and fades out during the last
 * showTime seconds. It then deregisters from AchieveTipsManager and destroys itself.
 * AchieveTipsManager sets showTime, durTime, orignalPos and the data, and the render asks the
 * manager for its stacking index every frame.
 */
using UnityEngine;

public class AchieveTipsRender : UITemplate {
	public float showTime;
	
	public float durTime;
	
	private float creatTime;
	
	private UIWidget[] mWidgets;

	public UISprite backGround;

	public UISprite checkTag;

	public UILabel tips;

	public UILabel title;
	
	public UITexture pic;
	
	public UILabel desc;
	
	private float curAlpha;
	
	private BoxCollider boxCollider;
	
	public Vector3 orignalPos;
	
	public bool setOriginalPos;

	private UIWidget topWidget;

	private int maxIndex;

	private int tipsMinWidth = 325;

	private int tipsOffset = 100;

	private UserItemData iconData = new UserItemData();
	
	// Use this for initialization
	protected override void Initialite ()
	{

		backGround = ObjectUtil.Find<UISprite> ("BackGround", transform);
		tips = ObjectUtil.Find<UILabel> ("Tips", transform);
		title = ObjectUtil.Find<UILabel> ("Title", transform);
		pic = ObjectUtil.Find<UITexture> ("Pic", transform);
		desc = ObjectUtil.Find<UILabel> ("Content", transform);
		checkTag = ObjectUtil.Find<UISprite> ("CheckTag", transform);
		boxCollider = gameObject.GetComponent<BoxCollider>();
		creatTime = RealTime.time;
		// Includes inactive children so that SetAlpha reaches every widget.
		mWidgets = GetComponentsInChildren<UIWidget>(true);
		topWidget = GetComponent<UIWidget>();
		// Starts fully transparent so nothing shows before the first Update fades it in.
		SetAlpha(0);
	}

	void Update(){
		float elapseTime = RealTime.time - creatTime;
		float progress = elapseTime / showTime;
		// With durTime 2 and showTime 0.25: at 0.1 s alpha is 0.4; at 1 s both ratios are 4 and
		// alpha stays 1. At 1.9 s disappearTime is 0.4, so alpha is 0.4 and x sits 40% of the way
		// from one width left of orignalPos back to orignalPos.
		float disappearTime = (durTime - elapseTime) / showTime;
		if (progress <= 1)
		{
			SetAlpha(Mathf.Clamp01(progress));
		}
		else if(disappearTime <= 1){
			Vector3 orignalLocal = orignalPos;
			orignalLocal.x = Mathf.Lerp(orignalPos.x - topWidget.width, orignalPos.x,disappearTime);
			transform.localPosition = new Vector3(orignalLocal.x, transform.localPosition.y , transform.localPosition.z) ;
			SetAlpha(Mathf.Clamp01(disappearTime));
		}
		else
		{
			SetAlpha(1);
		}
		
		if(setOriginalPos){
			Vector3 pos = transform.localPosition;
			int index = AchieveTipsManager.instance.GetIndex(data as AchievementInfoData);
			if(BattleUI.Instance == null ||
				BattleUI.Instance.autoSkillToggle ==null ||
				!BattleUI.Instance.autoSkillToggle.gameObject.activeInHierarchy)
			{
			// Outside battle anchoring, y eases toward orignalPos.y plus one widget height per
			// stacking index.
			pos.y = Mathf.Lerp(pos.y,orignalPos.y + topWidget.height*index,RealTime.deltaTime*5);
			}
			transform.localPosition = pos;
		}
		
		// Deregistering before Destroy frees the manager's display slot for the next queued tip.
		if (elapseTime > durTime)
		{
			AchievementInfoData achieveData = data as AchievementInfoData;
			AchieveTipsManager.instance.RemoveAchieve(achieveData);
			Destroy(gameObject);
		}
	}
	
	private void SetAlpha(float val){
		curAlpha = val;
		foreach(UIWidget widget in mWidgets)
		{
			Color tColor = widget.color;
			tColor.a = val;
			widget.color = tColor;
		}
		
	}

	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		AchievementInfoData achieveData = data as AchievementInfoData;
		if (achieveData != null) {
			// An isReward of -1 or below gives the trigger title, the promised-award text and no
			// check tag; other values give the completed texts with the check tag.
			title.text = (int)achieveData.isReward <= -1 ? Localization.Get("achieveTrigger") : Localization.Get("achieveComplete");
			tips.text = (int)achieveData.isReward <= -1 ? Localization.Get("achievePromiseAward") : Localization.Get("achieveGetAward");
			checkTag.enabled = (int)achieveData.isReward > -1;
			desc.text = achieveData.desc;
			iconData.itemId = achieveData.itemId;
			iconData.itemType = achieveData.itemType;
			pic.mainTexture = Util.GetIconTexture(achieveData.GetPicName(),false);
			// The width grows with the description: a 200-wide desc gives max(300, 325) = 325, and
			// a 300-wide desc gives 400.
			backGround.width = Mathf.Max(desc.width+tipsOffset, tipsMinWidth);
		}
	}

	private void OnClick(){

	}
}
