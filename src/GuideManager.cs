/*
 * Runs a step-by-step tutorial overlay: a pointing hand, a tip bubble and dialogue boxes lead the
 * player through a fixed chain of UI actions. GuideRoutine reads Profile.Instance.user.newGuide
 * and starts the matching stage coroutine. Each stage writes the next stage number when it
 * finishes, so one pass can chain several stages. Each step places btnGuide over a target with
 * SetTarget, may show a tip with SetTips, then polls a click flag that ButtonClickHandler sets.
 * Update pauses guiding while a PopUpUI is on top, and shows an idle hint toward btnAdvance on the
 * main UI. Shared state includes target, the click flags, maskLayer and InvisibleBtnArray;
 * stopGuide stops every coroutine on this component and clears that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Guide manager.
public class GuideManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run; CheckSubSystemOpen
	/// is the public entry other code reaches through it.
	/// </summary>
	public static GuideManager instance = null;
	
	private bool _isGuiding;				
	/// <summary>
	/// Every assignment calls UIManager.ToggleGuideCamera with the negated value, even when the
	/// value does not change. Assigning true also latches guided, and nothing here clears guided
	/// again.
	/// </summary>
	public bool isGuiding { 
		get { 
			return _isGuiding; 
		} 
		set {
			// Setting guided here is what later stops GuideRoutine from opening the activity
			// notice and sign-in once any stage has guided the player this session.
			if( value ) {
				guided = true;
			}
			_isGuiding = value;
			UIManager.ToggleGuideCamera(!_isGuiding);
		} 
	}	
	
	/// <summary>
	/// Update shows the idle btnAdvance hint only while the profile has not passed this stage.
	/// </summary>
	const int tollgateTipStageID = 10115;
	/// <summary>
	/// Idle threshold for Update's hint, compared with differences of TimeUtil.GetNowInt values, so
	/// it is in that function's units.
	/// </summary>
	const int tollgeteTipTime = 60;
	
	/// <summary>
	/// FirstBattleRoutine waits while FightMain.mapHeros.Count still equals this value, so the
	/// attack step ends once the count changes.
	/// </summary>
	const int firstBattleHeroCount = 9;						// Hero count in first battle.
	/// <summary>
	/// Index into FightMain.mapHeros passed to onHitActor for the chest step of the first battle.
	/// </summary>
	const int firstBattleChestIndex = 7;					// Tollgate chest index in first battle.	
	
	/// <summary>
	/// Object that receives the OnPress and OnClick messages forwarded from btnGuide;
	/// SetTarget(null) hides the hand but leaves this reference as it was.
	/// </summary>
	private GameObject target;								// Current guide target.
	/// <summary>
	/// Clickable overlay carrying the hand and ring effects. SetTarget moves it on top of the
	/// target so the player's click lands here first.
	/// </summary>
	private UIZoomButton btnGuide;							// Guide Button.
	private UIZoomButton btnDialogue;						// Dialogue Button.
	private UIZoomButton actionTips;						// Common tips.
	private UIZoomButton btnStopGuide;						// Stop guide button. 
	private UIZoomButton btnCommonDialogue;					// Common dialogue button.
	/// <summary>
	/// btnGuide's collider. SetTarget resets it to boxColliderSize0, so callers that need the wide
	/// size must set it after SetTarget.
	/// </summary>
	private BoxCollider boxCollider;						
	private UISprite hand;									// Hand picture.
	private UISprite tipsBackground;
	private UISprite dialogueBackground;
	private UILabel words;									// Dialogue words.
	private UILabel commonWords;							// CommonDialogue words
	private UILabel tips;									// Common tips.
	private UIInput input;									// Player name input.
	private UISprite image;									// Dialogue figure image.
	private UICamera guideCam;								// Guide camera.
	/// <summary>
	/// Created in NickNameRoutine and destroyed by NickNameRoutine, stopGuide or OnDestroy.
	/// </summary>
	public Transform maskLayer;							// A layer to mask other ui.
	private Transform dialogue;							// Dialoue root.
	private Transform commonDialogue;						// CommonDialogue root.
	private Transform transformEffect;						// Target round effect when transform.
	private Transform achieveEffect;						// Target round effect when achieve.
	private Transform commonEffect;						// Common target round effect.
	
	// Click flags.
	private bool guided = false;							// guide already executed.
	/// <summary>
	/// Set by Update when a PopUpUI covers an active guide, so guiding can be switched back on when
	/// the popup leaves the top.
	/// </summary>
	private bool popUIInGuiding = false;					// popUI appeared when guiding.
	/// <summary>
	/// Cleared by SetTarget(non-null) and set by every btnGuide click. WaitForTargetClick returns
	/// at once if it is still true from an earlier click.
	/// </summary>
	private bool targetClicked = false;					// Target button clicked.
	private bool tipsClicked = false;						// Tips Button Clicked.
	private bool dialogueClicked = false;					// Dialogue Button clicked.
	private bool commonDialogueClicked = false;			// CommonDialogue button clicked.
	private bool inputOKClicked = false;					// Input OK Button clicked.
	/// <summary>
	/// True while the mask layer created by NickNameRoutine exists; stopGuide only touches
	/// maskLayer when this is set.
	/// </summary>
	private bool masked;									// Mask layer.
	
	public bool bossShow = false;							// Show boss at first transform guide.
	
	/// <summary>
	/// Default collider size that SetTarget restores on every non-null target.
	/// </summary>
	private Vector3 boxColliderSize0 = new Vector3(150, 150, 0);
	/// <summary>
	/// Wider collider that the achievement steps apply after SetTarget, so the whole reward row
	/// catches the click.
	/// </summary>
	private Vector3 boxColliderSize1 = new Vector3(866, 91, 0);		// Gift btn size;
	
	/// <summary>
	/// Battle-world points. FirstBattleRoutine converts them to guide-camera space with
	/// GetUIPosition to place the hand, then passes the same world point to FightMain.onHitGround.
	/// </summary>
	private Vector3 HitGroundPos1 = new Vector3(-19.5f, 0.2f, -1.2f);
	private Vector3 HitGroundPos2 = new Vector3(-13.5f, 0.2f, -1.48f);
	private Vector3 HitGroundPos3 = new Vector3(-7f, 0.2f, -1.22f);
	private Vector3 EnemyPos = new Vector3(-15.3f, 0.2f, -0.78f);
	private Vector3 ChestPos = new Vector3(-8.7f, 0.2f, -1.69f);
	
	/// <summary>
	/// Indexed by SetDialogue's figureIndex; only 0, 1 and 2 are valid, and any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	private string[] figurePic = new string[]
	{
		"GOD_xsyd_tx_01",
		"GOD_xsyd_tx_02",
		"GOD_xsyd_tx_03",
	};
	
	/// <summary>
	/// PutOnSkillRoutine looks for an owned skill whose info baseId equals this value and whose
	/// heroId is 0.
	/// </summary>
	private int skillID = 412500;		// 红玫瑰.
	private int AchieveTestIndex = 1;	// For test.
	/// <summary>
	/// Last mouse position seen by Update; any change restarts the idle timer.
	/// </summary>
	private Vector3 clickPos = Vector3.zero;
	
	// Camera of ui arrows.
	public Camera uiCamera;
	
	/// <summary>
	/// Overlays created by AddBtn during battles; ClearBtnArray destroys them.
	/// </summary>
	private List<GameObject> InvisibleBtnArray;
	private string myName;
	
	/// <summary>
	/// Idle-timer state for Update: inMainUI tracks whether MainUI was on top last frame, and an
	/// enterMainUITime of 0 means no timing is running.
	/// </summary>
	private bool inMainUI;
	private int enterMainUITime;
	// Use this for initialization
	void Start () 
	{
		// The static reference becomes usable only from here on.
		instance = this;
		
		// Moves this object and every child widget onto the UIGuide layer, the layer whose camera
		// is looked up below when uiCamera is not assigned.
		gameObject.layer = LayerMask.NameToLayer("UIGuide");
		foreach(UIWidget widget in GetComponentsInChildren<UIWidget>()) {
			widget.gameObject.layer = LayerMask.NameToLayer("UIGuide");
		}
		// Load UI.
		btnGuide = ObjectUtil.Find<UIZoomButton>("BtnGuide", transform);
		// All lookups are paths relative to this transform, so renaming a child in the prefab
		// breaks the matching field.
		hand = ObjectUtil.Find<UISprite>("BtnGuide/Hand", transform);
		achieveEffect = ObjectUtil.Find<Transform>("BtnGuide/UI_jianglizhiyin", transform);
		commonEffect = ObjectUtil.Find<Transform>("BtnGuide/UI_xinshouzhishi", transform);
		transformEffect = ObjectUtil.Find<Transform>("BtnGuide/UI_bianshenzhiyin", transform);
        dialogue = ObjectUtil.Find<Transform>("Dialogue", transform);
		commonDialogue = ObjectUtil.Find<Transform>("CommonDialogue", transform);
		btnDialogue = ObjectUtil.Find<UIZoomButton>("Dialogue/BtnDialogue", transform);
		btnCommonDialogue = ObjectUtil.Find<UIZoomButton>("CommonDialogue/BtnCommonDialogue", transform);
		dialogueBackground = ObjectUtil.Find<UISprite>("Dialogue/BackGround", transform);
		image = ObjectUtil.Find<UISprite>("Dialogue/BackGround/Image", transform);
		btnStopGuide = ObjectUtil.Find<UIZoomButton>("BtnStopGuide", transform);
		words = ObjectUtil.Find<UILabel>("Dialogue/Words", transform);
		commonWords = ObjectUtil.Find<UILabel>("CommonDialogue/CommonWords", transform);
		actionTips = ObjectUtil.Find<UIZoomButton>("ActionTips", transform);
		tips = ObjectUtil.Find<UILabel>("ActionTips/Tips", transform);
		tipsBackground = ObjectUtil.Find<UISprite>("ActionTips/TipsBackground", transform);
		// btnGuide handles both click and press, so the target gets the whole press and release
		// sequence as well as the click.
		UIEventListener.Get(btnGuide.gameObject).onClick = ButtonClickHandler;
		UIEventListener.Get(btnGuide.gameObject).onPress = PressHandler;
		guideCam = gameObject.GetComponent<UICamera>();
		
		// btnCommonDialogue gets no listener here; FirstBattleRoutine reaches it by targeting it
		// with btnGuide, which forwards OnClick.
		UIEventListener.Get(actionTips.gameObject).onClick = ButtonClickHandler;
		UIEventListener.Get(btnDialogue.gameObject).onClick = ButtonClickHandler;
		UIEventListener.Get(btnStopGuide.gameObject).onClick = ButtonClickHandler;
		boxCollider = btnGuide.GetComponent<BoxCollider>();
		
		// An inspector assignment wins; otherwise the camera that renders the UIGuide layer is
		// used.
		if( uiCamera == null ) {
			uiCamera = NGUITools.FindCameraForLayer( LayerMask.NameToLayer( "UIGuide" ) );
		}
		InvisibleBtnArray = new List<GameObject>();
		// Initial ui and state.		
		isGuiding = false;
		popUIInGuiding = false;
		
		actionTips.gameObject.SetActive(false);
		
        // Hides the hand, the dialogue and the common dialogue; SetTarget(null) also strips any
        // hand tweens.
        SetTarget(null);
        SetDialogue(null,0,true);
		SetCommonDialogue(null);
        // Puts the stop button at the left screen edge, 75% of the way up the viewport, and then
        // moves it right by half of sprite2's width so its left edge sits on the edge. For
        // example, a width of 120 shifts it 60 units. The local z becomes 50, the same depth every
        // placement in this class uses.
        Vector3 pos = Vector3.zero;
		pos.y = 0.75f;
		UIWidget widget1 = btnStopGuide.sprite2.gameObject.GetComponent<UIWidget>();
		btnStopGuide.transform.position = uiCamera.ViewportToWorldPoint(pos);
		pos = btnStopGuide.transform.localPosition +
						 new Vector3(widget1.width/2, 0, 0);
		pos.z = 50;
		btnStopGuide.transform.localPosition = pos;
		btnStopGuide.gameObject.SetActive(false);
		
		// Started by name, like the stage routines inside GuideRoutine; stopGuide's
		// StopAllCoroutines ends all of them.
		StartCoroutine("GuideRoutine");
	}

	protected virtual void PressHandler( GameObject go, bool isPressed ) {
		// Btn guide pressed, send message OnPress to target.
		if( go == btnGuide.gameObject ) {
			if( target != null ) {
				target.gameObject.SendMessage( "OnPress", isPressed, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	protected virtual void ButtonClickHandler( GameObject go ) {
		// Relays the click so the target's own handler performs its action, then raises
		// targetClicked for WaitForTargetClick. The flag is set even when target is null.
		if( go == btnGuide.gameObject ) {
			// Send message OnClick to target.
			if( target != null ) {
				target.gameObject.SendMessage( "OnClick", SendMessageOptions.DontRequireReceiver );
			}
			targetClicked = true;
		} else if( go == btnDialogue.gameObject ) {
			dialogueClicked = true;
		} else if( go == actionTips.gameObject ) {
			tipsClicked = true;
		} else if(btnStopGuide.gameObject == go ) {
			// Aborts the whole guide at once.
			stopGuide();
		} else if( btnCommonDialogue.gameObject == go ) {
			commonDialogueClicked = true;
		}
	}
	
	private void stopGuide() {
		// Hides every guide widget before StopAllCoroutines, because the stopped routines will not
		// get to clear their own widgets.
		btnStopGuide.gameObject.SetActive(false);
		dialogue.gameObject.SetActive(false);
		actionTips.gameObject.SetActive(false);
		commonDialogue.gameObject.SetActive(false);
		SetTarget(null);
		// Stops only coroutines on this component: GuideRoutine, the current stage, its nested
		// waits and any idle hint. newGuide is left unchanged.
		StopAllCoroutines();
		
		if( FightMain.Instance != null ) {
			FightMain.Instance.isGuiding = false;
		}

		// If NickNameRoutine moved btnTransform under the mask, it is put back under MainUI's
		// leftAnchor before the mask is destroyed, so it is not destroyed along with the mask. It
		// is deactivated around the reparent and then shown again.
		if(masked&&maskLayer!=null)
		{
			if(MainUI.instance.btnTransform.transform.parent==maskLayer.transform){
				MainUI.instance.btnTransform.gameObject.SetActive(false);
				
				MainUI.instance.btnTransform.transform.parent = MainUI.instance.leftAnchor.transform;
				MainUI.instance.btnTransform.gameObject.SetActive(true);
			}
			Destroy( maskLayer.gameObject );
		}
		// isGuiding is cleared last, so the guide camera is toggled only after the overlays are
		// gone.
		ClearBtnArray();
		isGuiding = false;
	}
	
	/// <summary>
	/// Waits for target click.
	/// </summary>
	private IEnumerator WaitForTargetClick()
	{
		// Polls at the end of each frame. The caller must have called SetTarget(non-null) before
		// this, because only that clears targetClicked. Afterwards the hand and tip are hidden,
		// and the caller resumes one frame later.
		while( targetClicked == false )
		{
			yield return new WaitForEndOfFrame();
		}
		SetTarget(null);
		SetTips(null);
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Waits for tips click.
	/// </summary>
	private IEnumerator WaitForTipsClick()
	{
		// tipsClicked is cleared by SetTips and set when actionTips is clicked.
		while( tipsClicked == false )
		{
			yield return new WaitForEndOfFrame();
		}
		SetTips(null);
	}	
			
	/// <summary>
	/// Waits for dialogue click.
	/// </summary>
	private IEnumerator WaitForDialogueClick()
	{
		// dialogueClicked is cleared by SetDialogue and set by a btnDialogue click; the dialogue
		// is hidden once it arrives.
		while(  dialogueClicked == false )
		{
			yield return new WaitForEndOfFrame();
		}
		SetDialogue(null);
	}	
	
	/// <summary>
	/// Waits for common dialogue click.
	/// </summary>
	private IEnumerator WaitForCommonDialogueClick()
	{
		// commonDialogueClicked is cleared by SetCommonDialogue and set by a btnCommonDialogue
		// click through ButtonClickHandler.
		while( commonDialogueClicked == false )
		{
			yield return new WaitForEndOfFrame();
		}
		SetCommonDialogue(null);
	}
	
	/// <summary>
	/// Waits for input click.
	/// </summary>
	private IEnumerator WaitForInputClick()
	{
		while( inputOKClicked == false )
		{
			yield return new WaitForEndOfFrame();
		}
	}
		
	/// <summary>
	/// Shows the guide and wait respond.
	/// </summary>
	private IEnumerator ShowGuideAndWaitRespond( GameObject go, string tipsInfo )
	{	
		// With no position passed, SetTips centres the tip at local (0,0,50); a null tipsInfo
		// hides it instead.
		SetTarget(go);
		SetTips(tipsInfo);
		yield return StartCoroutine(WaitForTargetClick());
	}
	
	private IEnumerator ShowGuideAndWaitRespond( GameObject go, string tipsInfo, Vector3 offset )
	{	
		// The offset is added to the centred tip, so (0,-215,50) puts it 215 units below centre,
		// and SetTips then forces z back to 50.
		SetTarget(go);
		SetTips(tipsInfo, default(Vector3), offset);
		yield return StartCoroutine(WaitForTargetClick());
	}
	
	/// <summary>
	/// Waits for rpc complete.
	/// </summary>
	/// <returns>
	/// The for rpc complete.
	/// </returns>
	private IEnumerator WaitForRpcComplete() // 由于guid 和rpcbase 启动的时间不一致，所有加了这个方法.
	{
		// Used only by GetAwardRoutine; it polls until RpcBase.rpcList is empty.
		while (RpcBase.rpcList.Count > 0) {
			yield return new WaitForEndOfFrame();
		}
	}
	private IEnumerator GuideRoutine()
	{
		// Waits two frames before reading the profile, giving other objects' Start and first
		// Update a chance to run first.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// These are independent ifs, not else-ifs, and each stage writes the next newGuide value.
		// One pass can therefore run several stages in a row. For example, FirstBattleRoutine runs
		// NickNameRoutine itself, which leaves 2, so the checks for 1 and 2 are skipped or matched
		// in turn and TransformRoutine, InFormationRoutine and GetAwardRoutine follow.
		if( Profile.Instance.user.newGuide == 0 ) {
			yield return StartCoroutine("FirstBattleRoutine");		// First chapter guide.
		}
		if( Profile.Instance.user.newGuide == 1 ){
			yield return StartCoroutine("NickNameRoutine");			// Set name window.
		}
		if( Profile.Instance.user.newGuide == 2 ){
			yield return StartCoroutine("TransformRoutine");		// First transformation.
		}
		if( Profile.Instance.user.newGuide == 3 ) {
			yield return StartCoroutine("InFormationRoutine");	// In formation.
		}
		if( Profile.Instance.user.newGuide == 4 ) {
			yield return StartCoroutine("GetAwardRoutine");		// Get mission award.
		}
		if( Profile.Instance.user.newGuide == 5 ){					// Hero recruit.
			yield return StartCoroutine("RecruitHeroRoutine");
		}
		if( Profile.Instance.user.newGuide == 6 ){					// Get hero award
			yield return StartCoroutine("GetHeroAwardRoutine");
		}
		if( Profile.Instance.user.newGuide == 7 ) {	// 铠甲升级教学.
			yield return StartCoroutine("StrengthenHeroRoutine");
		}
		if( Profile.Instance.user.newGuide == 8 ) {
			yield return StartCoroutine("TollGateRoutine");
		}
		if( Profile.Instance.user.newGuide == 9 ) {				// 武器教学.
			yield return StartCoroutine("EquipRoutine");
		}
		if( Profile.Instance.user.newGuide == 10 ) {
			yield return StartCoroutine("SecondTollGateRoutine");
		}
		if( Profile.Instance.user.newGuide == 11 ) {				// Team level.
			yield return StartCoroutine("TeamLevelRoutine");
		}
		
		// Dictionary indexers throw KeyNotFoundException when the key is missing, so both
		// achievement entries must exist in StaticData.
		AchievementInfoData skillAchieve = StaticData.Instance.AchievementInfoDataDictionary[AchievementInfoData.firstSkillAchieve];
		// The award stage runs only while the achievement is unrewarded, and the follow-up stage
		// only once it is Rewarded. A reward taken outside the guide therefore skips straight to
		// the follow-up.
		if( Profile.Instance.user.newGuide == UserDataBase.GUIDE_GODSHIP_AWARD && (int)skillAchieve.isReward == 0 ) {
			yield return StartCoroutine( "GetSkillAwardRoutine" );
		}
		if( Profile.Instance.user.newGuide == UserDataBase.GUIDE_AWARD_SKILL && skillAchieve.isReward == AchievementInfoData.RewardType.Rewarded ) {
			yield return StartCoroutine( "PutOnSkillRoutine" );
		}
		
		AchievementInfoData raiseStarAchieve = StaticData.Instance.AchievementInfoDataDictionary[AchievementInfoData.firstRaiseStarAchieve];
		if ( Profile.Instance.user.newGuide == UserDataBase.GUIDE_SKILL_SET && (int)raiseStarAchieve.isReward == 0 ) {
			yield return StartCoroutine( "GetRaiseStarAwardRoutine" );
		}
		if( Profile.Instance.user.newGuide == UserDataBase.GUIDE_AWARD_MOGUTOU && raiseStarAchieve.isReward == AchievementInfoData.RewardType.Rewarded ) {
			yield return StartCoroutine( "RaiseStarActionRoutine" );
		}
		
		// The notice opens only when no stage has set isGuiding true in this session.
		if(!guided && MainUI.instance != null && AssetMgr.activityAnnouns != null && AssetMgr.activityAnnouns.Count != 0){
			ActivityNoticeUI popUI = UIManager.Open<ActivityNoticeUI>();
			// popUI is never reassigned, so the loop ends only when popUI itself compares equal to
			// null, which for a Unity object happens once it is destroyed.
			while( popUI != null ) {
				yield return new WaitForEndOfFrame();
			}
		}
		
		// Sign-in opens after the activity notice is gone, under the same guided check.
		if( !guided && MainUI.instance != null ){
			MainUI.instance.OpenSignIn();
		}	
				
		yield return null;
	}
	
	
	
	public Vector3 GetUIPosition(Vector3 pos)
	{
		// Projects a battle-world point to the screen with the battle camera, clamps x to the
		// screen width, and unprojects it with this object's camera. A point at screen x 1100 on a
		// 1024-wide screen is placed at 1024. Only the right edge is clamped, and the screen z
		// carries over as depth.
		Vector3 screenpos = FightMain.Instance.battleCamera.camera.WorldToScreenPoint(pos);
		screenpos.x = Mathf.Min(screenpos.x, Screen.width);  
		Vector3 uipos = camera.ScreenToWorldPoint(screenpos);
		return uipos;
	}
	
	public Vector3 GetForwardUIPosition(Vector3 pos)
	{
		// Same conversion as GetUIPosition, starting from UIManager.ForwardCamera;
		// RecruitHeroRoutine uses it for ShopAwardUI's close button.
		Vector3 screenpos = UIManager.ForwardCamera.camera.WorldToScreenPoint(pos);
		screenpos.x = Mathf.Min(screenpos.x, Screen.width);  
		Vector3 uipos = camera.ScreenToWorldPoint(screenpos);
		return uipos;
	}
	
	public Vector3 GetMainUIPosition(Vector3 pos)
	{
		// Same conversion starting from UIManager.RootCamera; the battle and chest steps use it
		// for buttons drawn by that camera.
		Vector3 screenpos = UIManager.RootCamera.camera.WorldToScreenPoint(pos);
		screenpos.x = Mathf.Min(screenpos.x, Screen.width);  
		Vector3 uipos = camera.ScreenToWorldPoint(screenpos);
		return uipos;
	}
	
	public Vector3 GetEffectUIPosition(Vector3 pos)
	{
		// Same conversion starting from HeroShowerUI's own camera, for that window's close button.
		Vector3 screenpos = HeroShowerUI.instance.camera.WorldToScreenPoint(pos);
		screenpos.x = Mathf.Min(screenpos.x, Screen.width);  
		Vector3 uipos = camera.ScreenToWorldPoint(screenpos);
		return uipos;
	}
		
	/// <summary>
	/// Guide raise star to user.
	/// </summary>
	public IEnumerator GetRaiseStarAwardRoutine()
	{
		// When BattleChestGet still exists, the routine is starting right after a battle, so it
		// first walks the player through the success window back to TollgateUI.
		if( BattleChestGet.instance != null ) {
			// Wait for battle success window.
			while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f){
				yield return new WaitForEndOfFrame();
			}
			isGuiding = true;

			yield return StartCoroutine( ShowGuideAndWaitRespond(ChallengeSuccessUI.instance.btnOk.gameObject, Localization.Get("GuideTip74")));
			// Guiding is off while the hero show plays and comes back on once TollgateUI is top of
			// UIManager.UIBaseList.
			isGuiding = false;
			// Waits for HeroShowerUI to appear first when heroes are queued. Otherwise the
			// wait-for-null loop below could finish before the window ever opened.
			if(HeroShowerUI.heroIds.Count>0){
				while( HeroShowerUI.instance == null ) {
						yield return new WaitForEndOfFrame();
				}
			}
			while( HeroShowerUI.instance != null ) {
					yield return new WaitForEndOfFrame();
			}
			isGuiding = true;
			// UIBaseList is treated as a stack, with its last entry as the UI on top.
			while(UIManager.UIBaseList.Count == 0 || UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != TollgateUI.instance)
				yield return new WaitForEndOfFrame();
		}
		
		isGuiding = true;
		yield return StartCoroutine(ReturnHomeRoutine());
		
		SetTarget( MainUI.instance.btnAchievement.gameObject);
		// Tip placed at the button's world position and then moved 200 local units left, so it
		// sits beside the button.
		SetTips(Localization.Get("GuideTip85"), MainUI.instance.btnAchievement.transform.position, new Vector3(-200, 0, 0));
		
		// Wait for click achievement.
		yield return StartCoroutine(WaitForTargetClick());
		
		// A localPosition.x of 0 is this class's test for a sliding panel having finished moving
		// in.
		while ( AchieveUI.instance == null || AchieveUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		
		// Click battle achievement.
		yield return StartCoroutine( ShowGuideAndWaitRespond( AchieveUI.instance.btnBattle.gameObject, null ) );
		// The list must be loaded before gotoData can scroll to the entry.
		while( AchieveUI.instance.acheiveList.loadComplete==false ) {
			yield return new WaitForEndOfFrame();
		}
		AchievementInfoData heroAchieve = StaticData.Instance.AchievementInfoDataDictionary[AchievementInfoData.firstRaiseStarAchieve];
		AchieveUI.instance.acheiveList.gotoData(heroAchieve);
		// Waits half a second after scrolling so the item's GameObject exists and has moved into
		// place before getItem and SetTarget read its position.
		yield return new WaitForSeconds(0.5f);
		GameObject go = AchieveUI.instance.acheiveList.getItem(heroAchieve);
		// effectType 2 shows the achievement ring. The wide collider is applied after SetTarget
		// because SetTarget resets it to boxColliderSize0.
		SetTarget(go, 2);	// Achieve reward effect.
		boxCollider.size = boxColliderSize1;
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.2f);
			
		yield return StartCoroutine(PopUIRoutine());
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(HeroShowRoutine());
		yield return StartCoroutine(ReturnHomeRoutine());
		// newGuide is written only after every step is done.
		Profile.Instance.user.newGuide = UserDataBase.GUIDE_AWARD_MOGUTOU;
		isGuiding = false;
		
	}
	
	public IEnumerator RaiseStarActionRoutine()
	{
		GameObject go = null;
		
		// Can start right after GetRaiseStarAwardRoutine or on its own when GuideRoutine finds the
		// reward already taken.
		isGuiding = true;
		yield return new WaitForSeconds(0.1f);
		
		Vector3 localPos = Vector3.zero;
		SetTarget( MainUI.instance.btnHero.gameObject );
		SetTips( Localization.Get("GuideTip67"), MainUI.instance.btnHero.transform.position, new Vector3(-400, 0, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( !FightPrePareAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		
		// Select hero.
		UserHeroData hero = null;
		UserHeroData srcHero = null;
		AchievementInfoData raiseStarAchieve = StaticData.Instance.AchievementInfoDataDictionary[AchievementInfoData.firstRaiseStarAchieve];
		// There is no break, so when several heroes match, the last eligible one in userHero is
		// picked.
		foreach( UserHeroData v in Profile.Instance.userHero ) {
			if( v.heroId == raiseStarAchieve.itemId && v.IsAbleToRaiseStar() ) {
				hero = v;
			}
		}
		// With no eligible hero the steps are skipped, but newGuide still advances at the end.
		if( hero != null ) {
			FightPrepareUI.instance.heroList.gotoData(hero);
			yield return new WaitForSeconds(0.1f);
			go = FightPrepareUI.instance.heroList.getItem(hero);
			// The hero item may not be created yet.
			while(go == null)
			{ 
				yield return new WaitForEndOfFrame();
				go = FightPrepareUI.instance.heroList.getItem(hero);
			}
			yield return new WaitForSeconds(0.1f);
			int index = FightPrepareUI.instance.heroList.getDataIndex(hero);
			// Uses the item's index modulo four to choose a side. Indices whose remainder is 0 or
			// 1 get the tip to the right (+280); others get it to the left (-270). For example,
			// index 5 gives 1 and goes right, index 6 gives 2 and goes left.
			if( index%4 < 2 )
				SetTips(Localization.Get("GuideTip71"), go.transform.position, new Vector3(280,0, 50));
			else
				SetTips(Localization.Get("GuideTip71"), go.transform.position, new Vector3(-270,0, 50));
			SetTarget(go);
			yield return StartCoroutine(WaitForTargetClick());
		
			while( !HeroInfoAvailable() ) {
				yield return new WaitForEndOfFrame();
			}
			yield return StartCoroutine(ShowGuideAndWaitRespond(HeroInfoUI.instance.btnRaiseStar.gameObject, null));
			
			while(!RaiseStarAvailable()) {
				yield return new WaitForEndOfFrame();
			}
			// Select hero.
			foreach( object v in RaiseHeroStarUI.instance.sourceList.datas ) {
				// Takes the first source entry with the achievement's hero id. If none matches,
				// srcHero keeps the last entry examined.
				srcHero = v as UserHeroData;
				if( srcHero.heroId == raiseStarAchieve.itemId ) {
					break;
				}
			}
			RaiseHeroStarUI.instance.sourceList.gotoData(srcHero);
			yield return new WaitForSeconds(0.2f);
			go = RaiseHeroStarUI.instance.sourceList.getItem(srcHero);
			// The hero item may not be created yet.
			while(go == null)
			{ 
				yield return new WaitForEndOfFrame();
				go = RaiseHeroStarUI.instance.sourceList.getItem(srcHero);
			}
			SetTarget(go);
			SetTips(Localization.Get("GuideTip69"), go.transform.position, new Vector3(0, -150, 0));
			yield return StartCoroutine(WaitForTargetClick());
			yield return StartCoroutine(ShowGuideAndWaitRespond(RaiseHeroStarUI.instance.confirm.gameObject, null));
			
			yield return new WaitForSeconds(1);
			while( HeroShowerUI.instance == null || !HeroShowerUI.instance.btnClose.gameObject.activeSelf ) {
				yield return new WaitForEndOfFrame();
			}
			// Re-applies the guide-camera state for the current isGuiding value.
			UIManager.ToggleGuideCamera(!isGuiding);
			Vector3 pos = HeroShowerUI.instance.btnClose.transform.position;
			
			// Samples the close button every 0.1 s until it stops moving, so the hand is not
			// placed mid-animation.
			while(true) 
			{	
				yield return new WaitForSeconds(0.1f);
				if( pos == HeroShowerUI.instance.btnClose.transform.position ) {
					break;
				}
				pos = HeroShowerUI.instance.btnClose.transform.position;
			}
			
			// SetTarget copies the raw world position from HeroShowerUI's camera space. The hand
			// is moved again afterwards with the converted point, so this override must follow
			// SetTarget.
			pos = GetEffectUIPosition(pos);
			SetTarget(HeroShowerUI.instance.btnClose.gameObject);
			
			btnGuide.transform.position = pos;
			pos = btnGuide.transform.localPosition;
			pos.z = 50;
			btnGuide.transform.localPosition = pos;
			
			yield return StartCoroutine(WaitForTargetClick());
			while( HeroShowerUI.instance != null ) {
				yield return new WaitForEndOfFrame();
			}
			
			yield return new WaitForSeconds(0.1f);
			SetTips(Localization.Get("GuideTip86"));
			
			float startTime = Time.time;
			// Shows the closing tip for up to 2 s, or until a click handled by onClick hides it.
			// If it is still visible, it shrinks and fades over 1 s before the stage ends.
			while((Time.time-startTime<2f) && actionTips.gameObject.activeSelf)
			{
				yield return new WaitForEndOfFrame();
			}	
			if( actionTips.gameObject.activeSelf ) {
				iTween.ScaleTo(actionTips.gameObject, iTween.Hash("scale", Vector3.one*0.1f, "time", 1, "easeType", iTween.EaseType.spring ));
				iTween.FadeTo(actionTips.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 0f, "time", 1, "easeType", iTween.EaseType.easeOutCirc ));
				yield return new WaitForSeconds(1f);
			}
		}
		
		isGuiding = false;
		Profile.Instance.user.newGuide = UserDataBase.GUIDE_HERO_COMPOSE;
	}
	
	public IEnumerator RaiseStarRoutine()
	{
		// Runs both raise-star stages back to back.
		yield return StartCoroutine(GetRaiseStarAwardRoutine());
		yield return StartCoroutine(RaiseStarActionRoutine());
	}
	
	
	
	private IEnumerator NickNameRoutine()
	{
		isGuiding = true;
		// Waits until MainUI is the top UI before starting the dialogue.
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != MainUI.instance ) {
			yield return new WaitForEndOfFrame();
		}
		// Create mask layer.
		maskLayer = UIManager.CreateMaskLayer();
		maskLayer.GetComponent<UIPanel>().depth = 90;
		maskLayer.gameObject.layer = UIManager.Root.layer;
		maskLayer.gameObject.SetActive(true);
		masked = true;
		
		SetDialogue(Localization.Get("GuideTip47"), 1 );
		yield return StartCoroutine(WaitForDialogueClick());
		
		SetDialogue(Localization.Get("GuideTip48"), 2);
		yield return StartCoroutine(WaitForDialogueClick());
		
		// The mask and guiding are switched off while the name window is open, so the player can
		// use it directly.
		maskLayer.gameObject.SetActive(false);
		isGuiding = false;
		// Open set name ui.
		UIManager.Open<NickNameUI>().setType(1);
		
		// Wait until set name ui closed.
		yield return new WaitForSeconds(1);
		while( NickNameUI.instance.setNickNameDone==false ) {
			yield return new WaitForEndOfFrame();
		}	
		UIManager.Close<NickNameUI>();
			
		// The mask comes back for the closing line of dialogue.
		maskLayer.gameObject.SetActive(true);
		
		isGuiding = true;
		// Show second dialogue.
		yield return new WaitForSeconds(0.8f);
		SetDialogue(Localization.Get("GuideTip49"), 1 );
		yield return StartCoroutine(WaitForDialogueClick());
		
		// The mask is destroyed, not hidden, so the next NickNameRoutine run creates a fresh one.
		Destroy( maskLayer.gameObject );
		masked = false;
		Profile.Instance.user.newGuide = 2;
	}
	
	private IEnumerator TransformRoutine()
	{
		// No UI here: it only sets guiding and advances newGuide to 3, so GuideRoutine moves
		// straight on.
		isGuiding = true;
		Profile.Instance.user.newGuide = 3;
		yield break;
	}
	
	private void InitSetting()
	{
		// Called once by FirstBattleRoutine: cameras clear depth only, the quality level is
		// lowered, the frame rate is set to 30 when the ELETRIC_STORE flag is on and 60 otherwise,
		// multi-touch is turned off and time scale is reset to 1.
		UIManager.RootCamera.camera.clearFlags = CameraClearFlags.Depth;
		QualitySettings.currentLevel = QualityLevel.Simple;
		if(Profile.Instance.localConfig.ELETRIC_STORE)
			Application.targetFrameRate = 30;
		else
			Application.targetFrameRate = 60;
		UICamera.mainCamera.GetComponent<UICamera>().allowMultiTouch = false;
		UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;
		TimeUtil.SetTimeScale(1);
	}
	
	private IEnumerator PopUIRoutine()
	{
		// Waits for a GetAwardsUI to reach the top, waits until its close button has held still
		// for 0.2 s, guides the click, then waits until the window is no longer on top.
		yield return new WaitForSeconds(0.2f);
		while( !(UIManager.UIBaseList[UIManager.UIBaseList.Count-1] is GetAwardsUI) ) {	// Wait until awards show.
			yield return new WaitForEndOfFrame();
		}
		GetAwardsUI ui = UIManager.UIBaseList[UIManager.UIBaseList.Count-1] as GetAwardsUI;
		Vector3 pos = ui.btnClose.transform.position;
		while(true)
		{
			yield return new WaitForSeconds(0.2f);
			if(pos==ui.btnClose.transform.position) break;
			pos = ui.btnClose.transform.position;
		}
		SetTarget(ui.btnClose.gameObject);	
		yield return StartCoroutine(WaitForTargetClick());
		
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] is GetAwardsUI ) {
			yield return new WaitForEndOfFrame();
		}
	}
	
	private IEnumerator HeroShowRoutine()
	{
		// 1.动画武将效果.
		yield return new WaitForSeconds(0.2f);
		// With no heroes queued it returns after the 0.2 s pause without waiting for HeroShowerUI.
		if(HeroShowerUI.heroIds.Count>0)
		{
			while( HeroShowerUI.instance == null ) {
				yield return new WaitForEndOfFrame();
			}
			UIManager.ToggleGuideCamera(!isGuiding);
			while( HeroShowerUI.instance.btnClose.gameObject.activeSelf == false ) {
				yield return new WaitForEndOfFrame();
			}
			Vector3 pos = HeroShowerUI.instance.btnClose.transform.position;
		
			while(true) 
			{	
				yield return new WaitForSeconds(0.1f);
				if( pos == HeroShowerUI.instance.btnClose.transform.position ) {
					break;
				}
				pos = HeroShowerUI.instance.btnClose.transform.position;
			}
			
			pos = GetEffectUIPosition(pos);
			SetTarget(HeroShowerUI.instance.btnClose.gameObject);
			
			btnGuide.transform.position = pos;
			pos = btnGuide.transform.localPosition;
			pos.z = 50;
			btnGuide.transform.localPosition = pos;
				
			yield return StartCoroutine(WaitForTargetClick());
			while( HeroShowerUI.instance != null ) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	private IEnumerator TransformHeroShowRoutine()
	{
		yield return new WaitForSeconds(0.2f);
		// Unlike HeroShowRoutine, this waits for HeroShowerUI whether or not heroes are queued.
		while( HeroShowerUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		UIManager.ToggleGuideCamera(!isGuiding);
		while( HeroShowerUI.instance.btnClose.gameObject.activeSelf == false ) {
			yield return new WaitForEndOfFrame();
		}
		Vector3 pos = HeroShowerUI.instance.btnClose.transform.position;
		
		while(true) 
		{	
			yield return new WaitForSeconds(0.1f);
			if( pos == HeroShowerUI.instance.btnClose.transform.position ) {
				break;
			}
			pos = HeroShowerUI.instance.btnClose.transform.position;
		}
		
		pos = GetEffectUIPosition(pos);
		SetTarget(HeroShowerUI.instance.btnClose.gameObject);
		
		btnGuide.transform.position = pos;
		pos = btnGuide.transform.localPosition;
		pos.z = 50;
		btnGuide.transform.localPosition = pos;
			
		yield return StartCoroutine(WaitForTargetClick());
		while( HeroShowerUI.instance != null ) {
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Guide the first battle.
	/// </summary>
	private IEnumerator FirstBattleRoutine()
	{
		// Auto battle is switched off so the fight waits for the guided clicks.
		Profile.Instance.localConfig.AUTO_BATTLE = false;
		isGuiding = true;
		while( !BattleUIAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		// Hide battle controls.
		BattleUI.Instance.autoSkillToggle.gameObject.SetActive(false);
		BattleUI.Instance.anger.gameObject.SetActive(false);
		BattleUI.Instance.btnPause.gameObject.SetActive(false);
		BattleUI.Instance.sprite.gameObject.SetActive(false);
		GameObject skillBtn1 = BattleUI.Instance.skills.items[2].GetComponent<BattleSkillUI>().btn.gameObject;
		skillBtn1.SetActive(false);
		GameObject skillBtn2 = BattleUI.Instance.skills.items[1].GetComponent<BattleSkillUI>().btn.gameObject;
		skillBtn2.SetActive(false);
		InitSetting();
		// FightMain.isGuiding is set here and cleared by stopGuide.
		FightMain.Instance.isGuiding = true;
		yield return new WaitForSeconds(0.5f);
		
		// Opening dialogue.
		SetCommonDialogue(Localization.Get("GuideTip80"));
		// The common dialogue is moved under BattleUI for the opening line and moved back
		// afterwards. It is deactivated around each reparent.
		commonDialogue.transform.localPosition = new Vector3(0, -215, 50);
		commonDialogue.gameObject.SetActive(false);
		commonDialogue.transform.parent = BattleUI.Instance.transform;
		commonDialogue.gameObject.SetActive(true);
		// The dialogue button has no click listener of its own, so btnGuide is placed over it and
		// forwards OnClick.
		SetTarget(btnCommonDialogue.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		commonDialogue.gameObject.SetActive(false);
		commonDialogue.transform.parent = transform;
		commonDialogue.gameObject.SetActive(true);
		SetCommonDialogue(null);
		
		// Move.
		GameObject targetGameobj = new GameObject();
		targetGameobj.transform.position = GetUIPosition(HitGroundPos1);
		yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, Localization.Get("GuideTip44"), new Vector3(0, -215, 50)));
		FightMain.Instance.onHitGround(HitGroundPos1);
		yield return new WaitForSeconds(1.5f);
		
		// Attack enemy.
		targetGameobj = new GameObject();
		targetGameobj.transform.position = GetUIPosition(EnemyPos);
		yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, Localization.Get("GuideTip50"), new Vector3(0, -215, 50)));
		// Attacks mapHeros[2] and waits for the hero count to drop below firstBattleHeroCount.
		FightMain.Instance.onHitActor(FightMain.Instance.mapHeros[2]);
		while( FightMain.Instance.mapHeros.Count == firstBattleHeroCount ) {
			yield return new WaitForEndOfFrame();
		}
		
		// Move.
		targetGameobj = new GameObject();
		targetGameobj.transform.position = GetUIPosition(HitGroundPos2);
		yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, Localization.Get("GuideTip53"), new Vector3(0, -215, 50)));
		FightMain.Instance.onHitGround(HitGroundPos2);
		yield return new WaitForSeconds(2f);
		
		// Open chest.
		targetGameobj = new GameObject();
		targetGameobj.transform.position = GetUIPosition(ChestPos);
		yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, Localization.Get("GuideTip51"), new Vector3(0, -215, 50)));
		FightMain.Instance.onHitActor(FightMain.Instance.mapHeros[firstBattleChestIndex]);
		yield return new WaitForSeconds(2.5f);
		
		// Move.
		targetGameobj = new GameObject();
		targetGameobj.transform.position = GetUIPosition(HitGroundPos3);
		yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, Localization.Get("GuideTip54"), new Vector3(0, -215, 50)));
		FightMain.Instance.onHitGround(HitGroundPos3);
		yield return new WaitForSeconds(1.5f);
		
		// Skills.
		skillBtn1.SetActive(true);
		skillBtn2.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		targetGameobj = skillBtn2;
		SetTarget(skillBtn2);
		SetTips(Localization.Get("GuideTip52"));
		// Skill buttons live in RootCamera space, so the hand is moved again with
		// GetMainUIPosition after SetTarget.
		btnGuide.transform.position = GetMainUIPosition(skillBtn2.transform.position);
		Vector3 localpos = btnGuide.transform.localPosition;
		localpos.z = 50;
		btnGuide.transform.localPosition = localpos;
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(3f);
		
		SetTarget(skillBtn1);
		SetTips(null);
		btnGuide.transform.position = GetMainUIPosition(skillBtn1.transform.position);
		localpos = btnGuide.transform.localPosition;
		localpos.z = 50;
		btnGuide.transform.localPosition = localpos;
		float startTime = Time.time;
		// The second skill is optional: the loop runs until 2.5 s pass or the boss HP slider
		// reaches 0, and hides the hand as soon as it is clicked. Afterwards the hand is hidden if
		// it is still up.
		while( Time.time - startTime < 2.5f && BattleUI.Instance.bossHpBar.bossHpBarSlider.value > 0 ) {
			if( targetClicked && btnGuide.gameObject.activeSelf ) {
				SetTarget(null);
			}
			yield return new WaitForEndOfFrame();
		}
		if( btnGuide.gameObject.activeSelf ) {
			SetTarget(null);
		}
		
		// Battle chest.
		while( BattleChestGet.instance == null || !BattleChestGet.instance.waitingForClick ) {
			yield return new WaitForEndOfFrame();
		}
		// Removes any InvisibleBtn overlays before the chest step.
		ClearBtnArray();
		SetTarget(BattleChestGet.instance.chests[1].gameObject);
		// Raises the hand 50 local units above chests[1].
		btnGuide.transform.localPosition += new Vector3(0, 50, 0);
		SetTips(Localization.Get("GuideTip45"), default(Vector3), new Vector3(0, -200, 0));
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.5f);
		// newGuide becomes 1 as soon as the chest is clicked, before the quit and nickname steps
		// run.
		Profile.Instance.user.newGuide = 1;
		
		while( !BattleChestGet.instance.quitBtn.gameObject.activeSelf ) {
			yield return new WaitForEndOfFrame();
		}
		Vector3 lastPos = BattleChestGet.instance.quitBtn.transform.position;
		// Samples the quit button every 0.1 s until it stops moving before placing the hand over
		// it.
		while(true) 
		{	
			yield return new WaitForSeconds(0.1f);
			if( lastPos == BattleChestGet.instance.quitBtn.transform.position ) {
				break;
			}
			lastPos = BattleChestGet.instance.quitBtn.transform.position;
		}
		SetTarget(BattleChestGet.instance.quitBtn.gameObject);
		btnGuide.transform.position = GetMainUIPosition(BattleChestGet.instance.quitBtn.transform.position);
		localpos = btnGuide.transform.localPosition;
		localpos.z = 50;
		btnGuide.transform.localPosition = localpos;
		yield return StartCoroutine(WaitForTargetClick());
		
		while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
			yield return new WaitForEndOfFrame();
		}
		yield return StartCoroutine(ShowGuideAndWaitRespond(ChallengeSuccessUI.instance.btnOk.gameObject, null));
		
		while( MainUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		isGuiding = true;
		// The nickname stage runs inside this coroutine, so after it GuideRoutine sees newGuide 2
		// and skips its own check for 1.
		yield return StartCoroutine(NickNameRoutine());
	}
	
	private IEnumerator TeamLevelRoutine()
	{
		isGuiding = true;
		// Starts only once MainUI is the top UI.
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != MainUI.instance ) {
			yield return new WaitForEndOfFrame();
		}
		SetTarget(MainUI.instance.level.gameObject);
		// Tip placed beside the level widget, 360 units right and 80 down.
		SetTips(Localization.Get("GuideTip41"), MainUI.instance.level.transform.position, new Vector3(360, -80, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		// Waits for VipTeamUI to slide in, but the next target is TeamLevelUI's consume-all
		// button.
		while( VipTeamUI.instance == null || VipTeamUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.1f);
		yield return StartCoroutine(ShowGuideAndWaitRespond(TeamLevelUI.instance.btnConsumeAll.gameObject, Localization.Get("GuideTip42")));
		yield return StartCoroutine(PopUIRoutine());
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(ReturnHomeRoutine());
		
		SetTips(Localization.Get("GuideTip77"));
		float startTime = Time.time;
		// Timed closing tip, the same pattern as in RaiseStarActionRoutine but lasting 2.5 s.
		while((Time.time-startTime<2.5f) && actionTips.gameObject.activeSelf)
		{
			yield return new WaitForEndOfFrame();
		}	
		if( actionTips.gameObject.activeSelf ) {
			iTween.ScaleTo(actionTips.gameObject, iTween.Hash("scale", Vector3.one*0.1f, "time", 1, "easeType", iTween.EaseType.spring ));
			iTween.FadeTo(actionTips.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 0f, "time", 1, "easeType", iTween.EaseType.easeOutCirc ));
			yield return new WaitForSeconds(1f);
		}
		// Ends the fixed numbered chain at 12 and opens sign-in, which GuideRoutine's final check
		// would skip because guided is now set.
		Profile.Instance.user.newGuide = 12;
		isGuiding = false;
		MainUI.instance.OpenSignIn();
	}
	
	/// <summary>
	/// Guide to get the skill achievement award.
	/// </summary>
	public IEnumerator GetSkillAwardRoutine()
	{
		// Same battle-exit handling as GetRaiseStarAwardRoutine, for the first-skill achievement.
		if( BattleChestGet.instance != null ) {
			// Wait for battle success window.
			while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f){
				yield return new WaitForEndOfFrame();
			}
			isGuiding = true;
			yield return StartCoroutine( ShowGuideAndWaitRespond(ChallengeSuccessUI.instance.btnOk.gameObject, Localization.Get("GuideTip73")));
			isGuiding = false;
			if(HeroShowerUI.heroIds.Count>0){
				while( HeroShowerUI.instance == null ) {
					yield return new WaitForEndOfFrame();
				}
			}
			while( HeroShowerUI.instance != null ) {
				yield return new WaitForEndOfFrame();
			}
			isGuiding = true;
			while(UIManager.UIBaseList.Count == 0 || UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != TollgateUI.instance)
				yield return new WaitForEndOfFrame();
		}
		
		isGuiding = true;
		yield return StartCoroutine(ReturnHomeRoutine());
		
		SetTarget( MainUI.instance.btnAchievement.gameObject);
		SetTips(Localization.Get("GuideTip85"), MainUI.instance.btnAchievement.transform.position, new Vector3(-200, 0, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( AchieveUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		
		yield return StartCoroutine( ShowGuideAndWaitRespond( AchieveUI.instance.btnBattle.gameObject, null ) );
		while( AchieveUI.instance.acheiveList.loadComplete==false ) {
			yield return new WaitForEndOfFrame();
		}
		AchievementInfoData skillAchieve = StaticData.Instance.AchievementInfoDataDictionary[AchievementInfoData.firstSkillAchieve];
		// Scrolls to the skill achievement and waits 0.2 s before reading the item.
		AchieveUI.instance.acheiveList.gotoData(skillAchieve);
		yield return new WaitForSeconds(0.2f);
		GameObject go = AchieveUI.instance.acheiveList.getItem(skillAchieve);
		SetTarget(go, 2);	// Achieve reward effect.
		boxCollider.size = boxColliderSize1;
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.2f);
		
		yield return StartCoroutine(PopUIRoutine());
		// One btnReturn click, not the full ReturnHomeRoutine loop, before newGuide becomes
		// GUIDE_AWARD_SKILL.
		yield return StartCoroutine(ShowGuideAndWaitRespond(MainUI.instance.btnReturn.gameObject, null));
		Profile.Instance.user.newGuide = UserDataBase.GUIDE_AWARD_SKILL;
		isGuiding = false;
	}
	
	private int SortInFormation( UserHeroData v1, UserHeroData v2 )
	{
		// Sort comparator. Heroes with job 2 come first, then higher star, then lower mockValue,
		// then higher heroId. For example, a job-2 three-star hero sorts before a job-1 five-star
		// hero, because job is compared first.
		if( v2.GetInfo().job == 2 && v1.GetInfo().job != 2 ) {
			return 1;
		}
		if( v2.GetInfo().job != 2 && v1.GetInfo().job == 2 ) {
			return -1;
		}
		if( v2.GetInfo().star > v1.GetInfo().star ) {
			return 1;
		}
		if( v2.GetInfo().star < v1.GetInfo().star ) {
			return -1;
		}
		if( v2.GetInfo().mockValue < v1.GetInfo().mockValue ) {
			return 1;
		}
		if( v2.GetInfo().mockValue > v1.GetInfo().mockValue ) {
			return -1;
		}
		return v2.heroId.CompareTo(v1.heroId);
	}
	
	/// <summary>
	/// Guide to put on the award skill.
	/// </summary>
	public IEnumerator PutOnSkillRoutine()
	{
		// Runs after GetSkillAwardRoutine or on its own when GuideRoutine finds the skill reward
		// taken.
		while( MainUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		isGuiding = true;
		yield return new WaitForSeconds(0.5f);
		
		SetTarget( MainUI.instance.btnHero.gameObject );
		SetTips( Localization.Get("GuideTip36"), MainUI.instance.btnHero.transform.position, new Vector3(-320, 0, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( !FightPrePareAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		
		// Select hero in formation.
		List<UserHeroData> herosInFormation = FightPrepareUI.instance.curFormation.GetHeros(false);
		// After sorting, the first formation hero is the one the player is sent to.
		herosInFormation.Sort(SortInFormation);
		GameObject targetGameobj = FightPrepareUI.instance.heroList.getItem(herosInFormation[0]);
		// If that hero has no list item yet, the hero-selection step is skipped and the routine
		// goes on to wait for HeroInfoUI.
		if( targetGameobj != null ) {
			PackageRender heroRender = targetGameobj.gameObject.GetComponent<PackageRender>();
			UserHeroData hero = heroRender.data as UserHeroData;
			SetTips(Localization.Get(string.Format(Localization.Get("GuideTip37"), hero.GetName())), targetGameobj.transform.position, new Vector3(0, -140, 50));
			SetTarget(targetGameobj);
			yield return StartCoroutine(WaitForTargetClick());
		}
		
		while( !HeroInfoAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		// skillInfo1 is the slot the reward skill is put into.
		yield return StartCoroutine(ShowGuideAndWaitRespond(HeroInfoUI.instance.skillInfo1.gameObject, null));
		
		while( !ReplaceAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		
		// Select skill.
		UserSkillData targetSkill = null;
		// Picks the first owned skill with the matching baseId that no hero wears (heroId 0).
		foreach( UserSkillData v in Profile.Instance.userSkill ) {
			if( v.GetInfo().baseId == skillID && v.heroId == 0 ) {
				targetSkill = v;
				break;
			}
		}
		// With no such skill the stage ends with guiding off and newGuide unchanged, so
		// GuideRoutine will offer it again on a later run.
		if( targetSkill == null ) {
			isGuiding = false;
			yield break;
		}
		ReplaceUI.instance.elementList.gotoData(targetSkill);
		yield return new WaitForSeconds(0.3f);
		targetGameobj = ReplaceUI.instance.elementList.getItem(targetSkill);
		if( targetGameobj != null ) {
			yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, null));
		}
		yield return new WaitForSeconds(0.1f);
		yield return StartCoroutine(ShowGuideAndWaitRespond(ReplaceUI.instance.btnReplace.gameObject, null));
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(ReturnHomeRoutine());
		
		SetTips(Localization.Get("GuideTip90"));
		float startTime = Time.time;
		while((Time.time-startTime<2f) && actionTips.gameObject.activeSelf)
		{
			yield return new WaitForEndOfFrame();
		}	
		if( actionTips.gameObject.activeSelf ) {
			iTween.ScaleTo(actionTips.gameObject, iTween.Hash("scale", Vector3.one*0.1f, "time", 1, "easeType", iTween.EaseType.spring ));
			iTween.FadeTo(actionTips.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 0f, "time", 1, "easeType", iTween.EaseType.easeOutCirc ));
			yield return new WaitForSeconds(1f);
		}
		Profile.Instance.user.newGuide = UserDataBase.GUIDE_SKILL_SET;
		isGuiding = false;
	}
	
	public IEnumerator SkillRoutine()
	{
		// Runs both skill stages back to back.
		yield return StartCoroutine(GetSkillAwardRoutine());
		yield return StartCoroutine(PutOnSkillRoutine());
	}
	
	private IEnumerator EquipRoutine()
	{
		isGuiding = true;
		SetTarget( MainUI.instance.btnHero.gameObject );
		SetTips( Localization.Get("GuideTip75"), MainUI.instance.btnHero.transform.position, new Vector3(-340, 0, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( !FightPrePareAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		// Always points at the hero list item at index 2.
		GameObject targetGameobj = FightPrepareUI.instance.heroList.getItem(2);
		if( targetGameobj != null ) {
			SetTarget(targetGameobj);
			StartCoroutine(WaitForTargetClick());
		}
		
		while( !HeroInfoAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		yield return StartCoroutine(ShowGuideAndWaitRespond(HeroInfoUI.instance.weapon.gameObject, null));
		
		while( !ReplaceAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		// Points at the first entry in the replacement list.
		targetGameobj = ReplaceUI.instance.elementList.getItem(0);
		if( targetGameobj != null ) {
			yield return StartCoroutine(ShowGuideAndWaitRespond(targetGameobj, null));
		}
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(ShowGuideAndWaitRespond(ReplaceUI.instance.btnReplace.gameObject, null));
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(ReturnHomeRoutine());
		// Sets newGuide to 10, which GuideRoutine's next check starts as SecondTollGateRoutine.
		Profile.Instance.user.newGuide = 10;
	}
	
	private IEnumerator FriendRoutine()
	{
		isGuiding = true;
		while( FriendsListUI.instance == null || !FriendsListUI.instance.friendList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		// Assumes the friend list has at least one item once loaded.
		FriendListRender render = FriendsListUI.instance.friendList.getItem(0).GetComponent<FriendListRender>();
		UserFriendData fData = render.data as UserFriendData;
		// The help button step is shown only when the first friend's cool time is 0; the challenge
		// button is guided either way.
		if( fData.GetCoolTime() == 0 ) {
			yield return StartCoroutine(ShowGuideAndWaitRespond(render.btnOk.gameObject, Localization.Get("GuideTip28")));
		}
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(ShowGuideAndWaitRespond(FriendsListUI.instance.btnChallenge.gameObject, null));
		isGuiding = false;
	}
	
	private IEnumerator TollGateRoutine()
	{
		isGuiding = true;
		// Starts only once MainUI is the top UI.
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != MainUI.instance ) {
			yield return new WaitForEndOfFrame();
		}
		GameObject targetGameobj = MainUI.instance.btnAdvance.gameObject;
		SetTarget(targetGameobj);
		SetTips(Localization.Get("GuideTip18"), MainUI.instance.btnAdvance.transform.position, new Vector3(-60, 110, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( !TollGateAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		// Scrolls to the first stage and waits 0.2 s before reading its render.
		TollgateUI.instance.contentList.gotoData(0);
		yield return new WaitForSeconds(0.2f);
		TollgateRender render = TollgateUI.instance.contentList.getItem(0).GetComponent<TollgateRender>();
		yield return StartCoroutine(ShowGuideAndWaitRespond(render.BtnChallenge.gameObject, null));
		
		while( FightPrepareUI.instance == null || !FightPrepareUI.instance.heroList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		isGuiding = true;
		// When hero item 2 is not in the formation, the player is walked through its info window's
		// fight button and then the heroInfo2 slot.
		targetGameobj = FightPrepareUI.instance.heroList.getItem(2);
		if( targetGameobj != null ) {
			PackageRender heroRender = targetGameobj.gameObject.GetComponent<PackageRender>();
			UserHeroData hero = heroRender.data as UserHeroData;
			if( !hero.IsInFormation() ) {
				// Put hero into formation.
				SetTarget(targetGameobj);
				SetTips(Localization.Get("GuideTip88"), targetGameobj.transform.position, new Vector3(0, -140, 0));
				yield return StartCoroutine(WaitForTargetClick());
				
				while( HeroInfoUI.instance == null || HeroInfoUI.instance.transform.localPosition.x != 0 ) {
					yield return new WaitForEndOfFrame();
				}
				yield return StartCoroutine(ShowGuideAndWaitRespond(HeroInfoUI.instance.btnFight.gameObject, null));
				while( HeroInfoUI.instance != null ) {
					yield return new WaitForEndOfFrame();
				}
				// The prepare UI's own arrow hints are turned off so they do not compete with the
				// hand.
				FightPrepareUI.instance.arrowTips0.enabled = FightPrepareUI.instance.arrowTips1.enabled = false;
				SetTarget(FightPrepareUI.instance.heroInfo2.gameObject);
				btnGuide.gameObject.transform.localPosition += new Vector3(0, 18, 0);
				yield return StartCoroutine(WaitForTargetClick());
			}
			yield return new WaitForSeconds(0.5f);
		}
		yield return StartCoroutine(ShowGuideAndWaitRespond(FightPrepareUI.instance.btnAdventure.gameObject, Localization.Get("GuideTip25")));
		yield return StartCoroutine(FriendRoutine());
		
		// Repeats until a battle is won. A loss guides the player through retry and challenge, and
		// the loop waits for the next battle.
		while(true)
		{
			while( !BattleUIAvailable() ) {
				yield return new WaitForEndOfFrame();
			}
			isGuiding = true;
			FightMain.Instance.isGuiding = true;
			yield return new WaitForSeconds(0.2f);
			// The auto-skill toggle is guided only when it is not already selected.
			if( !BattleUI.Instance.autoSkillToggle.selected ) {
				SetTarget(BattleUI.Instance.autoSkillToggle.gameObject);
				SetTips(Localization.Get("GuideTip61"), BattleUI.Instance.autoSkillToggle.transform.position, new Vector3(300, 0, 0));
				yield return StartCoroutine(WaitForTargetClick());
			}
			// Each skill button, the anger button and later the auto toggle gets an InvisibleBtn
			// overlay on this guide object, tied to that control.
			AddBtn(BattleUI.Instance.skills.items[0].GetComponent<BattleSkillUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.skills.items[1].GetComponent<BattleSkillUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.skills.items[2].GetComponent<BattleSkillUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.anger.GetComponent<BattleAngerUI>().btn.gameObject);
			if( BattleUI.Instance.summonHead.gameObject.activeSelf ) {
				yield return new WaitForSeconds(1f);
				// Time.timeScale 0 pauses the battle while the summon head is guided. The tip
				// tweens pass ignoretimescale, so they still animate.
				Time.timeScale = 0f;
				SetTips(Localization.Get("GuideTip63"));
				SetTarget(BattleUI.Instance.summonHead.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
			}
			AddBtn(BattleUI.Instance.autoSkillToggle.gameObject);
			// Hands control of the battle back to the player.
			FightMain.Instance.isGuiding = false;
			
			// BattleUI becoming null marks the end of the battle; isWin then picks the branch.
			while( BattleUI.Instance != null ) {
				yield return new WaitForEndOfFrame();
			}
			
			if( FightMain.Instance.isWin ) {
				while( BattleChestGet.instance == null || !BattleChestGet.instance.waitingForClick ) {
					yield return new WaitForEndOfFrame();
				}
				SetTarget(BattleChestGet.instance.chests[1].gameObject);
				btnGuide.transform.localPosition += new Vector3(0, 50, 0);
				yield return StartCoroutine(WaitForTargetClick());
				yield return new WaitForSeconds(1.5f);
				// newGuide becomes 9 right after the chest click and is written again after the
				// loop.
				Profile.Instance.user.newGuide = 9;
				
				while( !BattleChestGet.instance.quitBtn.gameObject.activeSelf ) {
					yield return new WaitForEndOfFrame();
				}
				Vector3 lastPos = BattleChestGet.instance.quitBtn.transform.position;
				while(true) 
				{	
					yield return new WaitForSeconds(0.1f);
					if( lastPos == BattleChestGet.instance.quitBtn.transform.position ) {
						break;
					}
					lastPos = BattleChestGet.instance.quitBtn.transform.position;
				}
				SetTarget(BattleChestGet.instance.quitBtn.gameObject);
				btnGuide.transform.position = GetMainUIPosition(BattleChestGet.instance.quitBtn.transform.position);
				Vector3 localpos = btnGuide.transform.localPosition;
				localpos.z = 50;
				btnGuide.transform.localPosition = localpos;
				yield return StartCoroutine(WaitForTargetClick());
				
				while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
					yield return new WaitForEndOfFrame();
				}
				yield return StartCoroutine(ShowGuideAndWaitRespond(ChallengeSuccessUI.instance.btnOk.gameObject, null));
				// Waits for TollgateUI on top before going back to the main UI.
				while( TollgateUI.instance == null || UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != TollgateUI.instance ) {
					yield return new WaitForEndOfFrame();
				}
				yield return new WaitForSeconds(0.5f);
				yield return StartCoroutine(ReturnHomeRoutine());
				break;
			}
			
			// Battle failed, retry.
			ClearBtnArray();
			while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
				yield return new WaitForEndOfFrame();
			}
			SetTarget(ChallengeSuccessUI.instance.btnRetry.gameObject);
			yield return StartCoroutine(WaitForTargetClick());
			while( FriendsListUI.instance == null || FriendsListUI.instance.transform.localScale.x != 1.0f ) {
				yield return new WaitForEndOfFrame();
			}
			SetTarget(FriendsListUI.instance.btnChallenge.gameObject);
			yield return StartCoroutine(WaitForTargetClick());
		}
		Profile.Instance.user.newGuide = 9;
		ClearBtnArray();
	}
	
	private IEnumerator SecondTollGateRoutine()
	{
		isGuiding = true;
		SetTarget(MainUI.instance.btnAdvance.gameObject);
		SetTips(Localization.Get("GuideTip76"), MainUI.instance.btnAdvance.transform.position, new Vector3(-50, 110, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( !TollGateAvailable() ) {
			yield return new WaitForEndOfFrame();
		}
		// Uses stage item 1 and does not call gotoData first.
		TollgateRender render = TollgateUI.instance.contentList.getItem(1).GetComponent<TollgateRender>();
		yield return StartCoroutine(ShowGuideAndWaitRespond(render.BtnChallenge.gameObject, null));
		
		while( FightPrepareUI.instance == null || !FightPrepareUI.instance.heroList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(ShowGuideAndWaitRespond(FightPrepareUI.instance.btnAdventure.gameObject, null));
		
		while( FriendsListUI.instance == null || !FriendsListUI.instance.friendList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		yield return StartCoroutine(ShowGuideAndWaitRespond(FriendsListUI.instance.btnChallenge.gameObject, null));
		
		while(true)
		{
			while( !BattleUIAvailable() ) {
				yield return new WaitForEndOfFrame();
			}
			// Waits for any camera fade to finish before adding overlays.
			if( CameraFade.Instance != null ) {
				while( CameraFade.Instance.IsEnable() ) {
					yield return new WaitForEndOfFrame();
				}
			}
			AddBtn(BattleUI.Instance.skills.items[0].GetComponent<BattleSkillUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.skills.items[1].GetComponent<BattleSkillUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.skills.items[2].GetComponent<BattleSkillUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.anger.GetComponent<BattleAngerUI>().btn.gameObject);
			AddBtn(BattleUI.Instance.autoSkillToggle.gameObject);
			
			while( BattleUI.Instance != null ) {
				yield return new WaitForEndOfFrame();
			}
			
			if( FightMain.Instance.isWin ) {
				while( BattleChestGet.instance == null || !BattleChestGet.instance.waitingForClick ) {
					yield return new WaitForEndOfFrame();
				}
				// After a win, guiding is switched off while the chest window is open, and its buy
				// button is hidden every frame until the window closes.
				ClearBtnArray();
				isGuiding = false;
				while( BattleChestGet.instance != null ) {
					if( BattleChestGet.instance.buyBtn.gameObject.activeSelf ) {
						BattleChestGet.instance.buyBtn.gameObject.SetActive(false);
					}
					yield return new WaitForEndOfFrame();
				}
				while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
					yield return new WaitForEndOfFrame();
				}
				isGuiding = true;
				yield return StartCoroutine(ShowGuideAndWaitRespond(ChallengeSuccessUI.instance.btnOk.gameObject, null));
				break;
			}
			
			// Battle failed, retry.
			ClearBtnArray();
			while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
				yield return new WaitForEndOfFrame();
			}
			SetTarget(ChallengeSuccessUI.instance.btnRetry.gameObject);
			yield return StartCoroutine(WaitForTargetClick());
			while( FriendsListUI.instance == null || FriendsListUI.instance.transform.localScale.x != 1.0f ) {
				yield return new WaitForEndOfFrame();
			}
			SetTarget(FriendsListUI.instance.btnChallenge.gameObject);
			yield return StartCoroutine(WaitForTargetClick());
		}
		
		while( TollgateUI.instance == null || UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != TollgateUI.instance ) {
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.5f);
		isGuiding = true;
		yield return StartCoroutine(ReturnHomeRoutine());
		// Sets newGuide to 11, which starts TeamLevelRoutine on GuideRoutine's next check.
		Profile.Instance.user.newGuide = 11;
	}
	
	private IEnumerator StrengthenHeroRoutine()
	{
		isGuiding = true;
		yield return new WaitForSeconds(0.2f);
		SetTarget(MainUI.instance.btnHero.gameObject);
		SetTips(Localization.Get("GuideTip12"), MainUI.instance.btnHero.transform.position, new Vector3(-295, 0, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		// Waits for the hero list to load after the hero button click.
		while( FightPrepareUI.instance == null || !FightPrepareUI.instance.heroList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		yield return StartCoroutine(WaitForTargetClick());
		while( !FightPrepareUI.instance.heroList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		// Points at the hero list item at index 2.
		GameObject targetGameobj = FightPrepareUI.instance.heroList.getItem(2);
		if( targetGameobj != null ) {
			SetTarget(targetGameobj);
		}
		yield return StartCoroutine(WaitForTargetClick());
		
		while( HeroInfoUI.instance == null || HeroInfoUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		// Once HeroInfoUI has slid in, the hand goes to the strengthen button.
		SetTarget(HeroInfoUI.instance.btnEnforce.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		
		while( StrengthenHeroUI.instance == null || StrengthenHeroUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		// The first material in the source list is chosen, then the confirm button.
		targetGameobj = StrengthenHeroUI.instance.sourceList.getItem(0);
		SetTarget(targetGameobj);
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.5f);
		SetTarget(StrengthenHeroUI.instance.confirm.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		
		// Waits for the report window to finish scaling in.
		while( StrengthenReportUI.instance == null || StrengthenReportUI.instance.transform.localScale.x != 1.0f ) {
			yield return new WaitForEndOfFrame();
		}
		SetTarget(StrengthenReportUI.instance.btnConfirm.gameObject);
		SetTips(Localization.Get("GuideTip16"));
		yield return StartCoroutine(WaitForTargetClick());
		while( StrengthenReportUI.instance != null ) {
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.1f);
		yield return StartCoroutine(ReturnHomeRoutine());
		// Sets newGuide to 8, which starts TollGateRoutine on GuideRoutine's next check.
		Profile.Instance.user.newGuide = 8;
	}
	
	/// <summary>
	/// Guide back to main ui.
	/// </summary>
	private IEnumerator ReturnHomeRoutine()
	{
		// Waits for MainUI to exist before reading UIBaseList.
		while( MainUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		// Each pass guides one return click and waits 0.4 s for the closing UI to leave the stack.
		// With two UIs above MainUI it takes two passes.
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != MainUI.instance ) {
			SetTarget(MainUI.instance.btnReturn.gameObject);
			yield return StartCoroutine(WaitForTargetClick());
			yield return new WaitForSeconds(0.4f);
		}
	}
	
	private IEnumerator RecruitHeroRoutine()
	{
		isGuiding = true;
		yield return new WaitForSeconds(0.1f);
		SetTarget(MainUI.instance.btnStore.gameObject);
		// The hand goes on the store button while the tip is placed from btnTransform's position,
		// 300 units right.
		SetTips(Localization.Get("GuideTip10"), MainUI.instance.btnTransform.transform.position, new Vector3(300, 0, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( StoreUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		// Points at the buy button of the first store item.
		StoreRender render = StoreUI.instance.storeList.getItem(0).GetComponent<StoreRender>();
		SetTarget(render.buyBtn.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.5f);
		
		while( ShopAwardUI.instance == null || !ShopAwardUI.instance.btnClose.gameObject.activeSelf ) {
			yield return new WaitForEndOfFrame();
		}
		// Stability here is checked on localPosition. The hand is then placed through
		// ForwardCamera because the award window is drawn by that camera.
		Vector3 lastPos = ShopAwardUI.instance.btnClose.transform.localPosition;
		while(true) 
		{	
			yield return new WaitForSeconds(0.1f);
			if( lastPos == ShopAwardUI.instance.btnClose.transform.localPosition ) {
				break;
			}
			lastPos = ShopAwardUI.instance.btnClose.transform.localPosition;
		}
		SetTarget(ShopAwardUI.instance.btnClose.gameObject);
		btnGuide.gameObject.transform.position = GetForwardUIPosition(ShopAwardUI.instance.btnClose.transform.position);
		Vector3 localPos = btnGuide.gameObject.transform.localPosition;
		localPos.z = 50;
		btnGuide.gameObject.transform.localPosition = localPos;
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.5f);
		
		while( HeroShowerUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		UIManager.ToggleGuideCamera(!isGuiding);
		// Hero reveal, then back to the main UI, then newGuide 6.
		yield return StartCoroutine(HeroShowRoutine());
		yield return StartCoroutine(ReturnHomeRoutine());
		Profile.Instance.user.newGuide = 6;
	}
	
	private IEnumerator GetHeroAwardRoutine()
	{
		isGuiding = true;
		// Starts only once MainUI is the top UI.
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != MainUI.instance ) {
			yield return new WaitForEndOfFrame();
		}
		SetTarget(MainUI.instance.btnAchievement.gameObject);
		SetTips(Localization.Get("GuideTip84"), MainUI.instance.btnAchievement.transform.position, new Vector3(-240, 10, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( AchieveUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		// The collect tab is clicked before the list is read.
		SetTarget(AchieveUI.instance.btCollect.gameObject);
		SetTips(null);
		yield return StartCoroutine(WaitForTargetClick());
		
		while( !AchieveUI.instance.acheiveList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.2f);
		// Rewards the first achievement entry with the achievement ring and the wide collider.
		SetTarget(AchieveUI.instance.acheiveList.getItem(0), 2);	// Achieve reward effect.
		boxCollider.size = boxColliderSize1;
		yield return StartCoroutine(WaitForTargetClick());
		yield return StartCoroutine(PopUIRoutine());
		
		while( HeroShowerUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		UIManager.ToggleGuideCamera(!isGuiding);
		yield return StartCoroutine(HeroShowRoutine());
		yield return new WaitForSeconds(0.1f);
		SetTarget(MainUI.instance.btnReturn.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		// Sets newGuide to 7, which starts StrengthenHeroRoutine on GuideRoutine's next check.
		Profile.Instance.user.newGuide = 7;
		isGuiding = false;
	}
	
	private IEnumerator GetAwardRoutine()
	{
		isGuiding = true;
		// Waits for pending RPCs to finish before starting.
		yield return StartCoroutine(WaitForRpcComplete());
		while( UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != MainUI.instance ) {
			yield return new WaitForEndOfFrame();
		}
		SetTarget(MainUI.instance.btnAchievement.gameObject);
		SetTips(Localization.Get("GuideTip6"), MainUI.instance.btnAchievement.transform.position, new Vector3(-220, 10, 0));
		yield return StartCoroutine(WaitForTargetClick());
		
		while( AchieveUI.instance.transform.localPosition.x != 0 ) {
			yield return new WaitForEndOfFrame();
		}
		SetTarget(AchieveUI.instance.btCollect.gameObject);
		SetTips(null);
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.2f);
		
		while( !AchieveUI.instance.acheiveList.loadComplete ) {
			yield return new WaitForEndOfFrame();
		}
		// Takes the first achievement entry after the list loads.
		GameObject targetGameobj = AchieveUI.instance.acheiveList.getItem(0);
		SetTarget(targetGameobj, 2);	// Achieve reward effect.
		boxCollider.size = boxColliderSize1;
		yield return StartCoroutine(WaitForTargetClick());
		yield return new WaitForSeconds(0.2f);
		yield return StartCoroutine(PopUIRoutine());
		
		SetTarget(MainUI.instance.btnReturn.gameObject);
		SetTips(null);
		yield return StartCoroutine(WaitForTargetClick());
		// Sets newGuide to 5, which starts RecruitHeroRoutine on GuideRoutine's next check.
		Profile.Instance.user.newGuide = 5;
	}
	
	private IEnumerator InFormationRoutine()
	{
		// No UI here: it only sets guiding and advances newGuide to 4.
		isGuiding = true;
		
		// Set guide data.
		Profile.Instance.user.newGuide = 4;
		yield break;
	}	
	private IEnumerator TestGuide()
	{
		// Walks the hero button, the first list item, the fight button and the heroInfo2 slot,
		// without touching newGuide.
		isGuiding = true;
		while ( MainUI.instance == null ) {
			yield return new WaitForEndOfFrame();
		}
		SetTarget( MainUI.instance.btnHero.gameObject );
		yield return StartCoroutine(WaitForTargetClick());
		while (!FightPrepareUI.instance.heroList.loadComplete) {
			yield return new WaitForEndOfFrame();
		}
		GameObject targetGameobj = FightPrepareUI.instance.heroList.getItem(0);
		
		if(targetGameobj != null) {
			SetTarget(targetGameobj);
		}			
		yield return StartCoroutine(WaitForTargetClick());
		
		while(HeroInfoUI.instance.transform.localPosition.x!=0) {
			yield return new WaitForEndOfFrame();
		}
		
		SetTarget(HeroInfoUI.instance.btnFight.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		
		while ( HeroInfoUI.instance != null ) {
			yield return new WaitForEndOfFrame();
		}
		
		SetTarget(FightPrepareUI.instance.heroInfo2.gameObject);
		yield return StartCoroutine(WaitForTargetClick());
		
		isGuiding = false;
	}

	
	void Update()
	{
		// While a PopUpUI is on top, guiding is suspended and the guide camera's UICamera disabled
		// so input reaches the popup. When the popup leaves the top, both are restored. The stage
		// coroutine keeps running throughout.
		if( isGuiding && PopUIInTop() ) {
			isGuiding = false;
			popUIInGuiding = true;
			// Disable current guide cam.
			if( guideCam != null ) {
				guideCam.enabled = false;
			}
		}
		if( popUIInGuiding && !isGuiding && !PopUIInTop() ) {
			isGuiding = true;
			popUIInGuiding = false;
			if( guideCam != null ) {
				guideCam.enabled = true;
			}
		}
		// Idle hint. The timer starts when MainUI reaches the top, restarts whenever the mouse
		// position changes, and resets to 0 when MainUI leaves the top. For example, entering at
		// 1000 with no mouse movement fires at 1061, because 61 > 60.
		if( !isGuiding && !Profile.Instance.stagePassed( tollgateTipStageID ) )
		{
			if( MainUIInTop() ){
				if(!inMainUI) {
					inMainUI = true;
					enterMainUITime = TimeUtil.GetNowInt();
				} else if( clickPos != Input.mousePosition ) {
					clickPos = Input.mousePosition;
					enterMainUITime = TimeUtil.GetNowInt();
				}
			}else if( inMainUI ){
				inMainUI = false;
				enterMainUITime = 0;
			}
			
			// Fires only while btnGuide is hidden and no hero show is open. Zeroing the timer
			// means it fires once per idle period.
			if( enterMainUITime != 0 && TimeUtil.GetNowInt() - enterMainUITime > tollgeteTipTime && !btnGuide.gameObject.activeSelf && 
					HeroShowerUI.instance == null ) 
			{
				enterMainUITime = 0;
				StartCoroutine( GuideToTollGate() );
			}
		}
	}
	
	bool PopUIInTop() {
		// UIBaseList's last entry is the top UI; the Count check makes an empty stack false.
		return UIManager.UIBaseList.Count > 0 && (UIManager.UIBaseList[UIManager.UIBaseList.Count-1] is PopUpUI);
	}
	
	bool MainUIInTop() {
		return UIManager.UIBaseList.Count > 0 && UIManager.UIBaseList[UIManager.UIBaseList.Count-1] is MainUI;
	}
	
	private void SetTips(string tipsContend, Vector3 position=default(Vector3), Vector3 offset=default(Vector3) )
	{
		// A null or empty string only hides the tip.
		if( string.IsNullOrEmpty(tipsContend) ) {
			actionTips.gameObject.SetActive(false);
			return;
		}
		
		// Vector3.zero counts as "no position", so the tip is centred at local (0,0,50); a real
		// world position at the origin is treated the same way. The offset is then added in local
		// space and z is forced back to 50.
		if(position!=default(Vector3))
		{
			actionTips.gameObject.transform.position = position;
		}
		else
		{
			actionTips.gameObject.transform.localPosition = new Vector3(0,0,50);
		}
			
		actionTips.gameObject.transform.localPosition += offset;
		Vector3 temp = actionTips.gameObject.transform.localPosition;
		temp.z = 50;
		actionTips.gameObject.transform.localPosition = temp;
		// Scale is reset to 1 so an earlier ScaleTo 0.1 shrink does not carry over.
		actionTips.gameObject.transform.localScale = Vector3.one;
		actionTips.gameObject.SetActive(true);
		
		tips.text = tipsContend;
		// The background is the label width plus 70, but at least 200: a 100-wide label gives 200,
		// a 300-wide label gives 370. The collider is the label width plus 25.
		tipsBackground.width = Mathf.Max(tips.width+70, 200);
		
		BoxCollider bc = actionTips.gameObject.GetComponent<BoxCollider>();
		bc.size = new Vector3(tips.width+25, bc.size.y, bc.size.z);
		
		tipsClicked = false;
		// Makes this object NGUI's generic event handler, which receives a copy of every UI event,
		// so the next click anywhere reaches onClick. Each call adds another subscription until
		// onClick destroys the listener.
		UICamera.genericEventHandler = gameObject;
		UIEventListener.Get(UICamera.genericEventHandler).onClick += onClick;
		
		// Both tweens ignore time scale, so the tip still appears while Time.timeScale is 0.
		iTween.FadeTo( actionTips.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 1f, "time", 0.1f, "easeType", iTween.EaseType.easeOutCirc ));
		iTween.ScaleFrom( actionTips.gameObject, iTween.Hash("ignoretimescale", true, "scale", Vector3.one*0.2f, "time", 0.6f, "easeType", iTween.EaseType.spring ));
	}
	
	public void onClick(GameObject go)
	{
		// Destroying the UIEventListener drops every handler on it, including onClicker, and
		// generic events are unhooked.
		UIEventListener id = gameObject.GetComponent<UIEventListener>();
		if (id != null)
		{
			Destroy(id);
		}
		UICamera.genericEventHandler = null;
		// A tip that goes with a visible hand is left up; WaitForTargetClick clears it after the
		// target click.
		if(!btnGuide.gameObject.activeSelf) actionTips.gameObject.SetActive(false);
	}
	
	private void SetDialogue( string dialogueWords, int figureIndex = 0, bool showBtn = true  )
	{
		if( string.IsNullOrEmpty(dialogueWords) ) {
			dialogue.gameObject.SetActive(false);
			return;
		}
		// Resets the click flag so WaitForDialogueClick waits for a new click, then centres the
		// dialogue at z 50.
		dialogueClicked = false;
		dialogue.gameObject.SetActive(true);
		dialogue.transform.localPosition = Vector3.zero + new Vector3(0,0,50);
		btnDialogue.gameObject.SetActive(showBtn);
		
		words.text = dialogueWords;		
		image.spriteName = figurePic[figureIndex];
	}
	
	private void SetCommonDialogue( string dialogueWords )
	{
		if( string.IsNullOrEmpty(dialogueWords) ) {
			commonDialogue.gameObject.SetActive(false);
			return;
		}
		// Same pattern as SetDialogue, without the figure and the button toggle.
		commonDialogueClicked = false;
		commonDialogue.gameObject.SetActive(true);
		commonDialogue.transform.localPosition = Vector3.zero + new Vector3(0,0,50);
		commonWords.text = dialogueWords;
	}
	
	/// <summary>
	/// Sets the target. ngui obj.
	/// </summary>
	private void SetTarget( GameObject go, int effectType = 1 )
	{
		// null only hides btnGuide and removes the hand tweens; target and targetClicked keep
		// their values.
		if( go == null ) {
			btnGuide.gameObject.SetActive(false);
			TweenScale scale = hand.gameObject.GetComponent<TweenScale>();
			if( scale != null ) {
				Destroy( scale );
			}
			TweenPosition pos = hand.gameObject.GetComponent<TweenPosition>();
			if( pos != null ) {
				Destroy( pos );
			}
			return;
		}
		
		targetClicked = false;
		target = go;
		btnGuide.transform.localScale = Vector3.one;
		// Copies the target's world position. This is correct only when the target shares the
		// guide camera's space; routines whose targets use another camera move btnGuide again
		// afterwards.
		btnGuide.transform.position = target.transform.position;
		Vector3 z = btnGuide.transform.localPosition;
		z.z = 50;
		btnGuide.transform.localPosition = z;
		// Small per-button nudges: btnTransform moves 2 left, btnHero and btnAchievement move 5
		// up, and the transform list and select buttons move 4 right.
		if(MainUI.instance!=null &&
			   (go == MainUI.instance.btnHero.gameObject ||
			   go == MainUI.instance.btnAchievement.gameObject ||
			   go == MainUI.instance.btnTransform.gameObject))
		{
			Vector3 pos = Vector3.zero;
			pos = btnGuide.transform.localPosition;
			if( go == MainUI.instance.btnTransform.gameObject ) {
				pos.x -= 2;
			} else {
				pos.y += 5;
			}
			btnGuide.transform.localPosition = pos;
		}else if(TransformHeroTargetListUI.instance!=null&&go == TransformHeroTargetListUI.instance.btnTransform.gameObject){
			Vector3 pos = Vector3.zero;
			pos = btnGuide.transform.localPosition;
			pos.x += 4;
			
				
			btnGuide.transform.localPosition = pos;
		}else if(TransformHeroSelectUI.instance!=null&&go == TransformHeroSelectUI.instance.btnTransform.gameObject){
			Vector3 pos = Vector3.zero;
			pos = btnGuide.transform.localPosition;
			pos.x += 4;
			btnGuide.transform.localPosition = pos;
		}
		
		btnGuide.gameObject.SetActive(true);
		
		// The tweens are added only when missing, so repeated SetTarget calls keep one ping-pong
		// pair: scale 0.8 to 1 and position (32,-32) to (45,-45), each 0.5 s.
		if( hand.gameObject.GetComponent<TweenScale>() == null ) {
			TweenScale scale = hand.gameObject.AddComponent<TweenScale>();
			scale.to = Vector3.one;
			scale.from = Vector3.one * 0.8f;
			scale.style = UITweener.Style.PingPong;
			scale.duration = 0.5f;
		}
		if( hand.gameObject.GetComponent<TweenPosition>() == null ) {
			TweenPosition pos = hand.gameObject.AddComponent<TweenPosition>();
			pos.to = new Vector3(45, -45, 0);
			pos.from = new Vector3(32, -32, 0);
			pos.style = UITweener.Style.PingPong;
			pos.duration = 0.5f;
		}
		boxCollider.size = boxColliderSize0;
		// 1 shows the common ring, 2 the achievement ring, and any other value the transform ring.
		if( effectType == 1 ){
			commonEffect.gameObject.SetActive(true);
			achieveEffect.gameObject.SetActive(false);
			transformEffect.gameObject.SetActive(false);
		}else if( effectType == 2 ){
			commonEffect.gameObject.SetActive(false);
			achieveEffect.gameObject.SetActive(true);
			transformEffect.gameObject.SetActive(false);
		}else{
			commonEffect.gameObject.SetActive(false);
			achieveEffect.gameObject.SetActive(false);
			transformEffect.gameObject.SetActive(true);
		}
	}
	
	private bool FightPrePareAvailable() {
		bool bo = true;
		// Comparing with bo, which is true, is the same as testing loadComplete; a null instance
		// gives false.
		return FightPrepareUI.instance != null && FightPrepareUI.instance.heroList.loadComplete == bo;
	}
	
	private bool HeroInfoAvailable()
	{
		// Ready once HeroInfoUI exists and has slid to x 0.
		return HeroInfoUI.instance != null && HeroInfoUI.instance.transform.localPosition.x == 0;
	}
	
	private bool RaiseStarAvailable() {
		bool bo = true;
		return RaiseHeroStarUI.instance != null && RaiseHeroStarUI.instance.sourceList.loadComplete == bo;
	}
	
	private bool ReplaceAvailable()
	{
		bool bo = true;
		return ReplaceUI.instance != null && ReplaceUI.instance.elementList.loadComplete == bo;
	}
	
	private bool TeamlevelAvailable()
	{
		return TeamLevelUI.instance != null && TeamLevelUI.instance.transform.localPosition.x == 0;
	}
	
	private bool BattleUIAvailable()
	{
		// Ready once BattleUI exists and sits at x 0.
		return BattleUI.Instance != null && BattleUI.Instance.transform.localPosition.x == 0;
	}
	
	private bool TransformUIAvailable()
	{
		bool bo = true;
		return TransformHeroTargetListUI.instance!=null&&TransformHeroTargetListUI.instance.heroList.loadComplete==bo;
	}
	
	private bool TransformSelectUIAvailable(){
		return TransformHeroSelectUI.instance != null&&TransformHeroSelectUI.instance.transform.localPosition.x==0;
	}
	
	private bool TransformHeroListUIAvailable(){
		bool bo = true;
		
		return TransformHeroFromListUI.instance!=null&&TransformHeroFromListUI.instance.list.loadComplete==bo;
	}
	
	private bool TollGateAvailable() {
		// Needs the instance, a loaded content list and the panel slid to x 0.
		return TollgateUI.instance != null &&
				TollgateUI.instance.contentList.loadComplete && TollgateUI.instance.transform.localPosition.x == 0;
	}
	
	//成就特效显示
	private GameObject CreateCloneObj( GameObject original, GameObject parent ) {
		// Instantiates the original under parent at scale 1 and places it at viewport (0,0) of
		// uiCamera. It is then shifted by half its width right and half its height down: a 200 by
		// 80 widget moves (+100, -40). That spot is stored as AchieveTipsRender's original
		// position.
		GameObject gameObject = (Instantiate(original) as GameObject);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localScale = Vector3.one;
		
		Vector3 pos = Vector3.zero;
		UIWidget widget = gameObject.gameObject.GetComponent<UIWidget>();
		AchieveTipsRender randerGo = gameObject.gameObject.GetComponent<AchieveTipsRender>();
		gameObject.transform.position = uiCamera.ViewportToWorldPoint(pos);
		pos = gameObject.transform.localPosition + 
						 new Vector3(widget.width/2, -widget.height/2, 0);
		
		pos.z = 50;
		gameObject.transform.localPosition = pos;
		randerGo.orignalPos = pos;
		randerGo.setOriginalPos = true;
		return gameObject;
	}
	
	//触摸区域显示
	private GameObject AddBtn( GameObject go ) {
		// Loads the InvisibleBtn prefab, adds it as a child of this guide object, ties it to go,
		// and records it so ClearBtnArray can remove it.
		GameObject gameObject = NGUITools.AddChild(base.gameObject, Assets.Load("Prefabs/Gui/Common/InvisibleBtn") as GameObject );
		InvisibleBtn btn =  gameObject.GetComponent<InvisibleBtn>();
		btn.SetTarget(go);
		InvisibleBtnArray.Add( btn.gameObject );
		return btn.gameObject;
	}
	
	private void ClearBtnArray()
	{
		// Walks backwards so RemoveAt does not shift entries that have not been visited yet.
		for( int i = InvisibleBtnArray.Count - 1; i > -1; i-- ) {
			Destroy(InvisibleBtnArray[i]);
			InvisibleBtnArray.RemoveAt(i);
		}
	}
	
	
	private IEnumerator GuideToTollGate()
	{	
		// Started from Update. It waits a frame, shows the hand on btnAdvance, and lets the next
		// click anywhere dismiss it.
		yield return new WaitForEndOfFrame();
		SetTarget( MainUI.instance.btnAdvance.gameObject );
		
		UICamera.genericEventHandler = gameObject;
		UIEventListener.Get(UICamera.genericEventHandler).onClick += onClicker;
	}
	
	public void onClicker(GameObject go)
	{
		// Same unhooking as onClick, but it hides the hand instead of the tip.
		UIEventListener id = gameObject.GetComponent<UIEventListener>();
		if (id != null)
		{
			Destroy(id);
		}
		UICamera.genericEventHandler = null;
		SetTarget( null );
	}
	
	private IEnumerator BattleToMainUI( SubSystem sys )
	{
		// Post-battle guide for a newly unlocked subsystem. It only runs while BattleChestGet
		// exists; otherwise it logs and turns guiding off.
		isGuiding = true;
		if(BattleChestGet.instance!=null){
			while( BattleChestGet.instance == null || !BattleChestGet.instance.waitingForClick ) {
				yield return new WaitForEndOfFrame();
			}
			while(BattleChestGet.instance.quitBtn.gameObject.activeSelf==false) {
				yield return new WaitForEndOfFrame();
			}
			// Waits until the quit button has stopped moving before placing the hand over it.
			Vector3 lastPos = BattleChestGet.instance.quitBtn.transform.position;
			while(true) 
			{	
				yield return new WaitForSeconds(0.1f);
				if( lastPos == BattleChestGet.instance.quitBtn.transform.position ) {
					break;
				}
				lastPos = BattleChestGet.instance.quitBtn.transform.position;
			}
			SetTarget(BattleChestGet.instance.quitBtn.gameObject);
			
			
			btnGuide.transform.position = GetMainUIPosition(BattleChestGet.instance.quitBtn.transform.position);
			Vector3 localpos = btnGuide.transform.localPosition ;
			localpos.z = 50;
			btnGuide.transform.localPosition = localpos;
			// The tip combines the subsystem's stage description with the localized text whose key
			// is SubSystem_desc followed by the enum's number.
			SetTips(string.Format(Localization.Get("GuideTip89"),Profile.Instance.GetSubSystemStageDesc( sys ),
									Localization.Get("SubSystem_desc"+(int)sys)));
			float beginTime = Time.time;
			// The player has 4 s to click quit. Otherwise the tip and hand shrink and fade over 1
			// s and the guide ends without the rest.
			while(targetClicked==false &&Time.time-beginTime<4) 
			{
				yield return new WaitForEndOfFrame();
			}	
			if(targetClicked==false)
			{
				iTween.ScaleTo(actionTips.gameObject, iTween.Hash("scale", Vector3.one*0.1f, "time", 1, "easeType", iTween.EaseType.spring ));
				iTween.FadeTo( actionTips.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 0f, "time", 1, "easeType", iTween.EaseType.easeOutCirc ));
				iTween.ScaleTo(btnGuide.gameObject, iTween.Hash("scale", Vector3.one*0.1f, "time", 1, "easeType", iTween.EaseType.spring ));
				iTween.FadeTo( btnGuide.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 0f, "time", 1, "easeType", iTween.EaseType.easeOutCirc ));
				
				yield return new WaitForSeconds(1f);
				SetTarget( null );
				SetTips( null );		
				isGuiding = false;
				yield break;
			}
			SetTarget(null);
			SetTips(null);
			while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
				yield return new WaitForEndOfFrame();
			}
			
			// Click return.
			SetTarget( ChallengeSuccessUI.instance.btnOk.gameObject);
			yield return StartCoroutine(WaitForTargetClick());
			yield return new WaitForSeconds(0.4f);
			yield return StartCoroutine(HeroShowRoutine());
			// Waits only while the trigger window exists and has not finished scaling in; if it
			// exists afterwards, its close button is guided.
			while(AnotherActivityTriggerUI.instance!=null&&AnotherActivityTriggerUI.instance.transform.localScale.x != 1.0f)
				yield return new WaitForEndOfFrame();	
			if(AnotherActivityTriggerUI.instance!=null)
			{
				SetTarget(AnotherActivityTriggerUI.instance.btnClose.gameObject);
				btnGuide.transform.position = GetMainUIPosition(AnotherActivityTriggerUI.instance.btnClose.gameObject.transform.position);
				localpos = btnGuide.transform.localPosition ;
				localpos.z = 50;
				btnGuide.transform.localPosition = localpos;
				yield return StartCoroutine(WaitForTargetClick());
			}	
			while( UIManager.UIBaseList.Count == 0 
					|| UIManager.UIBaseList[UIManager.UIBaseList.Count-1] != TollgateUI.instance )
				yield return new WaitForEndOfFrame();
				
			// Battle Success window closed. Click back to main ui.
			yield return StartCoroutine(ReturnHomeRoutine());
			// Each subsystem gets its own path: most open the activity panel and then guide that
			// entry's challenge button; HeroTransform goes straight to btnTransform.
			if(sys==SubSystem.LimitTime)
			{			
				SetTarget(MainUI.instance.btnActivity.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
				// Checks the panel's world x, not its local x as the other panels do.
				while(DailyActivityUI.instance==null||DailyActivityUI.instance.transform.position.x != 0 )
				{
					yield return new WaitForEndOfFrame();
				}
				yield return new WaitForSeconds(0.2f);
				// Picks the first visible limit dungeon entry among 1 to 3, and falls back to
				// entry 4.
				if(DailyActivityUI.instance.limitDungeonDaily1.gameObject.activeSelf)
				{
					SetTarget(DailyActivityUI.instance.limitDungeonDaily1.BtnChallenge.gameObject);
				}else if(DailyActivityUI.instance.limitDungeonDaily2.gameObject.activeSelf)
				{
					SetTarget(DailyActivityUI.instance.limitDungeonDaily2.BtnChallenge.gameObject);
				}else if(DailyActivityUI.instance.limitDungeonDaily3.gameObject.activeSelf)
				{
					SetTarget(DailyActivityUI.instance.limitDungeonDaily3.BtnChallenge.gameObject);
				}else
				{
					SetTarget(DailyActivityUI.instance.limitDungeonDaily4.BtnChallenge.gameObject);
				}	
				yield return StartCoroutine(WaitForTargetClick());			
			}
			else if(sys == SubSystem.WorldBoss)
			{
				SetTarget(MainUI.instance.btnActivity.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
				while(DailyActivityUI.instance==null||DailyActivityUI.instance.transform.position.x != 0 )
				{
					yield return new WaitForEndOfFrame();
				}
				// Setting scrollBar.value to 1 scrolls the activity panel to its end before the
				// entry is targeted.
				DailyActivityUI.instance.scrollBar.value = 1;
				yield return new WaitForSeconds(0.2f);
				SetTarget(DailyActivityUI.instance.globalBOSS.BtnChallenge.gameObject);
				yield return StartCoroutine(WaitForTargetClick());			
			}
			else if(sys == SubSystem.BloodBattle)
			{
				SetTarget(MainUI.instance.btnActivity.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
				while(DailyActivityUI.instance==null||DailyActivityUI.instance.transform.position.x != 0 )
				{
					yield return new WaitForEndOfFrame();
				}
				DailyActivityUI.instance.scrollBar.value = 1;
				yield return new WaitForSeconds(0.2f);
				SetTarget(DailyActivityUI.instance.bloodyBattle.BtnChallenge.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
			}
			else if(sys == SubSystem.Arena)
			{
				SetTarget(MainUI.instance.btnActivity.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
				while(DailyActivityUI.instance==null||DailyActivityUI.instance.transform.position.x != 0 )
				{
					yield return new WaitForEndOfFrame();
				}
				DailyActivityUI.instance.scrollBar.value = 1;
				yield return new WaitForSeconds(0.2f);
				SetTarget(DailyActivityUI.instance.arenas.BtnChallenge.gameObject);
				yield return StartCoroutine(WaitForTargetClick());	
			}
			else if(sys ==SubSystem.Tower)
			{
				SetTarget(MainUI.instance.btnActivity.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
				while(DailyActivityUI.instance==null||DailyActivityUI.instance.transform.position.x != 0 )
				{
					yield return new WaitForEndOfFrame();
				}
				DailyActivityUI.instance.scrollBar.value = 1;
				yield return new WaitForSeconds(0.2f);
				SetTarget(DailyActivityUI.instance.dragonSlayTower.BtnChallenge.gameObject);
				yield return StartCoroutine(WaitForTargetClick());	
			}
			else if(sys == SubSystem.HeroTransform)
			{
				SetTarget(MainUI.instance.btnTransform.gameObject);
				yield return StartCoroutine(WaitForTargetClick());
			}
		}else{
			Debug.Log("no battle ui!!!");
		}
		isGuiding = false;
	
	}
	
	private IEnumerator AdventureOpenTips()
	{
		// Adventure gets only a timed tip once the success window has scaled in, with no hand.
		while(ChallengeSuccessUI.instance == null || ChallengeSuccessUI.instance.transform.localScale.x != 1.0f) {
				yield return new WaitForEndOfFrame();
		}
		SetTips(string.Format(Localization.Get("GuideTip89"),Profile.Instance.GetSubSystemStageDesc( SubSystem.Adventure ),
									Localization.Get("SubSystem_desc"+6)));
		
		float startTime = Time.time;
		// Shows the tip for up to 2 s, then shrinks and fades it over 1 s if it is still up.
		while((Time.time-startTime<2f) && actionTips.gameObject.activeSelf)
		{
			yield return new WaitForEndOfFrame();
		}	
		if( actionTips.gameObject.activeSelf ) {
			iTween.ScaleTo(actionTips.gameObject, iTween.Hash("scale", Vector3.one*0.1f, "time", 1, "easeType", iTween.EaseType.spring ));
			iTween.FadeTo(actionTips.gameObject, iTween.Hash("ignoretimescale", true, "alpha", 0f, "time", 1, "easeType", iTween.EaseType.easeOutCirc ));
			yield return new WaitForSeconds(1f);
		}
	}
	
	public void CheckSubSystemOpen(int stageID)
	{
		// Only the first trigger stage whose subsystem is not yet opened starts a guide; the
		// return stops any further checks in the same call.
		if(stageID == UserStageDataBase.STAGE_TRIGGER_INST 
			&& !Profile.Instance.subSystemOpened(SubSystem.LimitTime))
		{
			StartCoroutine(BattleToMainUI(SubSystem.LimitTime));
			return;
		}
		if(stageID == UserStageDataBase.STAGE_TRIGGER_BOSS 
			&& !Profile.Instance.subSystemOpened(SubSystem.WorldBoss))
		{
			StartCoroutine(BattleToMainUI(SubSystem.WorldBoss));
			return;
		}
		if(stageID == UserStageDataBase.STAGE_TRIGGER_BLOOD 
			&& !Profile.Instance.subSystemOpened(SubSystem.BloodBattle))
		{
			StartCoroutine(BattleToMainUI(SubSystem.BloodBattle));
			return;
		}
		if(stageID == UserStageDataBase.STAGE_TRIGGER_ARENA 
			&& !Profile.Instance.subSystemOpened(SubSystem.Arena))
		{
			StartCoroutine(BattleToMainUI(SubSystem.Arena));
			return;
		}
		if(stageID == UserStageDataBase.STAGE_TRIGGER_TOWER 
			&& !Profile.Instance.subSystemOpened(SubSystem.Tower))
		{
			StartCoroutine(BattleToMainUI(SubSystem.Tower));
			return;
		}
		if(stageID == UserStageDataBase.STAGE_TRIGGER_CHANGE 
			&& !Profile.Instance.subSystemOpened(SubSystem.HeroTransform))
		{
			StartCoroutine(BattleToMainUI(SubSystem.HeroTransform));
			return ;
		}
		if(stageID == UserStageDataBase.STAGE_TRIGGER_ADVENTURE 
			&& !Profile.Instance.subSystemOpened(SubSystem.Adventure))
		{
			StartCoroutine(AdventureOpenTips());
			return ;
		}
	}
	
	void OnDestroy() {
		// Destroys a mask left behind if this object goes away in the middle of NickNameRoutine.
		if( maskLayer != null ) {
			Destroy( maskLayer.gameObject );
		}
	}
}
