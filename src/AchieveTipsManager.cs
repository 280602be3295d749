/*
 * Queues achievement notifications and shows them one at a time as AchieveTipsRender clones of
 * tipsPrefab. Records enter achieveList through UpdateAchieveList or UpdateAchieveLists once the
 * guide has reached GUIDE_GODSHIP_AWARD. Update moves the head of the queue into
 * achieveDisplayList when there is room and enough time has passed. Each render frees its slot by
 * calling RemoveAchieve when its display time ends. Update also asks AchievementManager to refresh
 * daily and weekly achievements at intervals, and renders reach this manager through the static
 * instance set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchieveTipsManager : MonoBehaviour {
	private float tipsDisplayTime = 2.0f;
	
	private float tipsDisplayShowTime = 0.25f;
	
	private float displayInterval = 0.5f;
	
	public GameObject tipsPrefab;
	
	/// <summary>
	/// Only one tip is shown at a time, so the next queued record waits until the current render
	/// calls RemoveAchieve.
	/// </summary>
	private int maxTipsCount = 1;
	
	private List<AchievementInfoData> achieveList = new List<AchievementInfoData>();
	
	private List<AchievementInfoData> achieveDisplayList = new List<AchievementInfoData>();
	
	private GameObject target;
	
	private AchievementInfoData achieveData;
	
	private float lastDisplayTime;

	public static AchieveTipsManager instance = null;

	/// <summary>
	/// The routine refresh runs once TimeUtil.GetNowInt has advanced more than this since
	/// lastUpdate.
	/// </summary>
	private const int monitorInterval = 10;

	public Camera uiCamera;

	public Vector3 achievePositionMain = new Vector3(-206,-150,40);

	public Vector3 achievePosition = new Vector3(-300,-245,40);

	private int lastHour = 0;

	private int lastUpdate = 0;
	
	void Start(){
		instance = this;
		if(uiCamera == null)
			uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("UITips"));
		if(AchievementManager.Instance != null){
			// Records already pending in AchievementManager at start are queued before
			// ClearDayAndWeekFlag is called.
			UpdateAchieveLists(AchievementManager.Instance.NewDayAndWeekList);
			AchievementManager.Instance.ClearDayAndWeekFlag();
		}
	}
	
	void OnClick(){
	}

	
	private GameObject CreateCloneObj(GameObject original, GameObject parent){
		GameObject clone = Instantiate (original) as GameObject;
		clone.transform.parent = parent.transform;
		clone.transform.localScale = Vector3.one;
		Vector3 createPos = Vector3.zero;
		UIWidget widget = clone.gameObject.GetComponent<UIWidget>();
		AchieveTipsRender tipsRender = clone.gameObject.GetComponent<AchieveTipsRender>();
		// During battle, with the auto-skill toggle visible, the tip is anchored to the toggle.
		// Its world position is converted to screen space through the root camera, shifted 75 px
		// left and 65 px up, and converted back to world space through uiCamera. The local
		// position is then moved by half the widget size.
		if (BattleUI.Instance != null && BattleUI.Instance.autoSkillToggle !=null && BattleUI.Instance.autoSkillToggle.gameObject.activeInHierarchy )
		{
			createPos = UIManager.RootCamera.camera.WorldToScreenPoint(BattleUI.Instance.autoSkillToggle.transform.position);
			createPos.y += 65;
			createPos.x -= 75;
			createPos = uiCamera.ScreenToWorldPoint(createPos);
			clone.transform.position = createPos;
			createPos = clone.transform.localPosition;
			createPos.x +=(widget.width/2);
			createPos.y +=(widget.height/2);
		}
		else
		{
		// Otherwise the tip sits at viewport (0,0), the bottom-left corner of uiCamera, shifted
		// half a width right and half a height down.
		clone.transform.position = uiCamera.ViewportToWorldPoint(createPos);
			createPos = clone.transform.localPosition + new Vector3(widget.width/2, -widget.height/2,0);
        }
        // Uses a fixed depth of 50, and the final position is recorded so the render can slide and
        // stack from it.
        createPos.z = 50;
        clone.transform.localPosition = createPos;
		tipsRender.orignalPos = createPos;
		tipsRender.setOriginalPos = true;
		
		return clone;
		
	}
	
	void Update(){
		if (TimeUtil.GetNowInt() - lastUpdate > monitorInterval) {
			lastUpdate = TimeUtil.GetNowInt ();
			if (AchievementManager.Instance != null) {
				AchievementManager.Instance.RefreshRoutineAchieve (AchieveType.Daily);
				AchievementManager.Instance.RefreshRoutineAchieve (AchieveType.Weekly);
			}

		}

        if (tipsPrefab == null)
        {
			return;
		}
		if (achieveList.Count > 0 && achieveDisplayList.Count < maxTipsCount){
			// A new tip needs either a reset lastDisplayTime or more than 2 × 0.25 = 0.5 s since
			// the last tip.
			if(lastDisplayTime == 0 || lastDisplayTime + tipsDisplayShowTime*2 < RealTime.time){
				achieveData = achieveList[0];
				// Records with catalog 6 or more are dropped without a tip, one per frame.
				if(achieveData.catalog >= 6) {
					achieveList.Remove(achieveData);
					return;
				}
				target = CreateCloneObj(tipsPrefab, gameObject);
				AchieveTipsRender achieveTips = target.GetComponent<AchieveTipsRender> ();
				achieveTips.data = achieveData;
				achieveTips.durTime = tipsDisplayTime;
				achieveTips.showTime = tipsDisplayShowTime;
				lastDisplayTime = RealTime.time;
				achieveDisplayList.Add(achieveData);
				achieveList.Remove(achieveData);
			}
			
		}
	}

	public void UpdateAchieveList(AchievementInfoData achieveInfo){
		// Ignored for null input and before the guide reaches GUIDE_GODSHIP_AWARD.
		if(achieveInfo != null && Profile.Instance.user.newGuide >= UserDataBase.GUIDE_GODSHIP_AWARD){
			achieveList.Add(achieveInfo);
			Debug.Log("add achieve: " + achieveInfo.desc + "status: " + achieveInfo.isReward);
		}
	}
	public void UpdateAchieveLists(List<AchievementInfoData> achieveInfos){
		if(achieveInfos != null && Profile.Instance.user.newGuide >= UserDataBase.GUIDE_GODSHIP_AWARD){
			achieveList.AddRange(achieveInfos);
		}
	}

	/// <summary>
	/// Zeroing lastDisplayTime lets the next queued tip appear without the 0.5 s gap.
	/// </summary>
	public void RefreshNewTips(){
		lastDisplayTime = 0;
	}

	/// <summary>
	/// Counts from the end of the list: with two tips shown, the first gets 2 and the second gets
	/// 1, so the render lifts older tips higher. A result of -1 means the record is not displayed.
	/// </summary>
	public int GetIndex(AchievementInfoData achieveData){
		if(achieveDisplayList.Contains(achieveData)){
			return achieveDisplayList.Count - achieveDisplayList.IndexOf(achieveData);
		}
		return -1;
	}

	public void RemoveAchieve(AchievementInfoData achieveData){
		if(achieveDisplayList.Contains(achieveData)){
			achieveDisplayList.Remove(achieveData);
		}
	}
}
