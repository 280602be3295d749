/*
 * Drives the panel for one timed adventure task. It takes the adventure record, works out the
 * reward and the item the task asks for, and fills up to four text labels laid end to end, plus a
 * status line. OnDataChange caches the adventure, award and target. refresh and SetDisplayInfo
 * read godBlessingAdventure, which only OnDataChange sets, so it must run first. Update polls the
 * remaining time every frame and raises a one-shot timeout popup, and the claim button sends a
 * reward request through a coroutine hosted on Main.instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GodBlessHardworkerUI : BaseGodBlessHardworkerUI {
	//should be unique
	public static GodBlessHardworkerUI instance;
	/// <summary>
	/// Counts live panels so Terminate clears instance only when the last one is torn down; until
	/// the count drops back to zero, instance keeps the value it was last given.
	/// </summary>
	public static int instanceCount;
	
	//save award data
	public UserEquipData awardEquip;
	public UserSkillData awardSkill;
	public UserHeroData awardHero;
	
	//save needs data
	public UserEquipData targetEquip;
	public UserSkillData targetSkill;
	public UserHeroData targetHero;

	//cache last time left,as the popui show event. 
	private float lastLeftTime = 0;
	
	//award
	private IPackageData awardData;
	//target item can be hero, equip ,skill, item
	private IPackageData targetData;
	
	//UserAdventure
	private UserAdventureData godBlessingAdventure;
		
	//components positions
	private float[] beginTipsPostion = new float[]{0,83.7f,160};
	private float[] endTipsPostion = new float[]{0,83.7f,160};
	
	//string for type
	private string[] itemTypes = new string[]{"godBlessHardWorker_hero","godBlessHardWorker_equip","godBlessHardWorker_skill"};
	
	/// <summary>
	/// Mirrors status 0 after OnDataChange; it decides whether types 6, 7 and 13–15 have a target
	/// record yet.
	/// </summary>
	public bool taskInProcess = true;
	/// <summary>
	/// Replaced from GetLeftTime in both refresh and Update.
	/// </summary>
	float leftTime= 240;
	float textOffset = 3;

	protected override void Initialite ()
	{
		base.Initialite ();
		
		//set singleton
		instance = this;
		instanceCount++;
	}
	protected override void Terminate ()
	{
		base.Terminate ();
		//set singleton
		instanceCount--;
		if(instanceCount == 0){
			instance = null;
		}
	}
	
	#region implemented abstract members of BaseGodBlessHardworkerUI

	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		
		// Callers must pass a UserAdventureData; the as cast gives null for any other object, and
		// the calls below use the result directly.
		godBlessingAdventure =data as UserAdventureData;
		awardData = godBlessingAdventure.GetAwardInfo();
		award.gameObject.GetComponent<TipsHandler>().SetTypeBaseOnUserItem((UserItemData)awardData);
		//need check are we task completion?
		godBlessingAdventure.UpdateStatus();
		taskInProcess = godBlessingAdventure.status == 0;
		
		// Chooses targetData, the record whose name the labels show. Types 6, 7 and 13–15 share
		// one branch: null while the task runs, otherwise the record that met the condition. Types
		// 8 and 10–12 build a placeholder that holds only an id. Any other type leaves targetData
		// and the target fields as an earlier call left them.
		switch(godBlessingAdventure.GetInfo().type){
		case 6:
		//is base property task ,need check final data
		case 7:
		//is need fight power task ,need check final data
			//if we in completion status we should show the last data update data
		case 13:
		case 14:
		case 15:
		//need a item
			targetData = taskInProcess ? (IPackageData)(null) : godBlessingAdventure.accomplishedData;
			break;
		case 8:
		//need a special hero
			if(godBlessingAdventure.GetInfo().conditionVar1 == 1 ){
				targetHero = new UserHeroData();
				targetHero.heroId = godBlessingAdventure.GetInfo().conditionVar2;
				targetData = targetHero;
			}else if(godBlessingAdventure.GetInfo().conditionVar1 == 2 ){
				targetEquip = new UserEquipData();
				targetEquip.equipId = godBlessingAdventure.GetInfo().conditionVar2;
				targetData = targetEquip;
			}else if(godBlessingAdventure.GetInfo().conditionVar1 == 3 ){
				targetSkill = new UserSkillData();
				targetSkill.skillId = godBlessingAdventure.GetInfo().conditionVar2;
				targetData = targetSkill;
			}
			break;
		case 10:
		//need hero number task
			targetHero = new UserHeroData();
			targetHero.heroId = godBlessingAdventure.needId;
			targetData = targetHero;
			break;
		case 11:
		//need equip num
			targetEquip = new UserEquipData();
			targetEquip.equipId = godBlessingAdventure.needId;
			targetData = targetEquip;
			break;
		case 12:
		//need skill num
			targetSkill = new UserSkillData();
			targetSkill.skillId = godBlessingAdventure.needId;
			targetData = targetSkill;
			break;
		}
	}
    public void refresh(object obj)
    {
        data = obj;

        leftTime = godBlessingAdventure.GetLeftTime();
        // Shows 00:00:00 at once when the task has already expired; otherwise the label stays
        // blank until Update writes the countdown.
        timeValue.text = leftTime <= 0 ? "00:00:00" : string.Empty;
        // SetDisplayInfo relies on the targetData and status prepared by OnDataChange; the award
        // widget and its name are filled afterwards from awardData.
        SetDisplayInfo();
        
        award.data = awardData;
        awardName.text = awardData.GetName();
    }
	
	private void SetDisplayInfo(){
		// The claim button shows only at status 1 and the status line is enabled only at status 0;
		// any other status hides both.
		btnGetAward.gameObject.SetActive(godBlessingAdventure.status == 1);
		status.enabled = godBlessingAdventure.status == 0;
		
		// Branch order matters: types 10–12 with a conditionVar2 of 0 are caught here, so the
		// later 10–12 branch handles only a non-zero conditionVar2. itemTypes is indexed by type
		// minus TYPE_10, which gives 0, 1 and 2 for hero, equip and skill.
		if(godBlessingAdventure.GetInfo().type >= AdventureInfoDataBase.TYPE_10
         && godBlessingAdventure.GetInfo().type <= AdventureInfoDataBase.TYPE_12
         && godBlessingAdventure.GetInfo().conditionVar2 == 0) {	//Need hero/equip/skill
			//need a star hero
			tip1.text = (godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_have") : Localization.Get("godBlessHardWorker_tipb1"))
												+ Localization.Get(itemTypes[godBlessingAdventure.GetInfo().type -AdventureInfoDataBase.TYPE_10]);
			tip2.text = " [" + targetData.GetName()+ "] ";
			tip3.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_done") : "!";
			
			//arrange  tips position
			ReArrangeLabels(tip1.gameObject,tip2.gameObject,tip3.gameObject,null);
			
			// status.text is written only while the line is enabled; at other statuses the line
			// keeps its old text but is hidden.
			if(status.enabled) { status.text = Localization.Get("godBlessHardWorker_tips1"); }
		}else if(godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_7){
			//power task
			tip1.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_haveAny") : Localization.Get("godBlessHardWorker_tipb1") ;
			
			// conditionVar1 holds the required fight power and is formatted into the localized
			// template.
			tip2.text = " " + string.Format(Localization.Get("godBlessHardWorker_fightPower"),godBlessingAdventure.GetInfo().conditionVar1) +" ";
			
			tip3.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_done") : "!";
			
			//arrange  tips position
			ReArrangeLabels(tip1.gameObject,tip2.gameObject,tip3.gameObject,null);
			
			if(godBlessingAdventure.status == 0)
            {
				// At status 0 this reports which record reached the condition and the value it
				// reached, taken from accomplishedData and accomplishedValue.
				status.text = string.Format(Localization.Get("godBlessHardWorker_tips4"),godBlessingAdventure.accomplishedData.GetName(),godBlessingAdventure.accomplishedValue);
			}
		}
        else if(godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_6){
			//base property task
			tip1.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_haveAny") : Localization.Get("godBlessHardWorker_tipb1") ;

            // The property name comes from a localization key built by appending conditionVar1;
            // for example, 2 reads godBlessHardWorker_property2. conditionVar2 is the required
            // amount.
            tip2.text = " " + string.Format(Localization.Get("godBlessHardWorker_baseProperty"), Localization.Get("godBlessHardWorker_property" + godBlessingAdventure.GetInfo().conditionVar1), godBlessingAdventure.GetInfo().conditionVar2) + " ";

			tip3.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_done") : "!";
			//arrange  tips position
			ReArrangeLabels(tip1.gameObject,tip2.gameObject,tip3.gameObject,null);
		
			if(godBlessingAdventure.status == 0){
				status.text = string.Format(Localization.Get("godBlessHardWorker_tips3")
												,godBlessingAdventure.accomplishedData.GetName()
 												,Localization.Get("godBlessHardWorker_property" + godBlessingAdventure.GetInfo().conditionVar1)
												,godBlessingAdventure.accomplishedValue);
			}
		}
        else if(godBlessingAdventure.GetInfo().type >= AdventureInfoDataBase.TYPE_10
            && godBlessingAdventure.GetInfo().type <= AdventureInfoDataBase.TYPE_12){	//Want one of certain quality
			//need a hero/equip/skill  
			tip1.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_take") : Localization.Get("godBlessHardWorker_tipc1");
			// The item kind and target name are appended to the prefix, so tip1 holds the start of
			// the sentence and tip2 holds the required value.
			tip1.text = tip1.text +  Localization.Get(itemTypes[godBlessingAdventure.GetInfo().type -AdventureInfoDataBase.TYPE_10]) + "[" + targetData.GetName() +"]";  
			tip2.text = " " + Localization.Get("godBlessHardWorker_tipa2") + godBlessingAdventure.GetInfo().conditionVar2.ToString() + " ";
			tip3.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_done") : "!";
			
			//arrange  tips position
			ReArrangeLabels(tip1.gameObject,tip2.gameObject,tip3.gameObject,null);
         
			// Looks up the nearest owned match from needId and conditionVar2; a null result means
			// nothing suitable is owned and gets the generic tips1 text. This runs whatever the
			// status, though the line is visible only at status 0.
			if(godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_10)
			{
                UserHeroData heroData = Profile.Instance.GetClosestStrHero(godBlessingAdventure.needId, godBlessingAdventure.GetInfo().conditionVar2);
				
                if (heroData == null)
                {
					status.text = Localization.Get("godBlessHardWorker_tips1");
                }else {
					status.text = string.Format(Localization.Get("godBlessHardWorker_tips2"),heroData.GetName(),heroData.GetStrLevel());
                }
			}else if(godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_11)
			{
                UserEquipData equipData = Profile.Instance.GetClosestStrEquip(godBlessingAdventure.needId, godBlessingAdventure.GetInfo().conditionVar2);

                if (equipData == null)
                {
					status.text = Localization.Get("godBlessHardWorker_tips1");
                }else {
					status.text = string.Format(Localization.Get("godBlessHardWorker_tips2"), equipData.GetName(), equipData.GetStrLevel());
                }
			}else if(godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_12)
			{
                UserSkillData skillData = Profile.Instance.GetClosestStrSkill(godBlessingAdventure.needId, godBlessingAdventure.GetInfo().conditionVar2);

                if (skillData == null)
                {
					status.text = Localization.Get("godBlessHardWorker_tips1");
                }else {
					status.text = string.Format(Localization.Get("godBlessHardWorker_tips2"), skillData.GetName(), skillData.GetStrLevel());
                }
			}	
		}else if(godBlessingAdventure.GetInfo().type >= AdventureInfoDataBase.TYPE_13
            && godBlessingAdventure.GetInfo().type <= AdventureInfoDataBase.TYPE_15){ 	//need some num
			tip1.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_haveAny") : Localization.Get("godBlessHardWorker_tipb1");
			// Example: a conditionVar2 of 5 gives "X5 ".
			tip2.text = "X" + godBlessingAdventure.GetInfo().conditionVar2.ToString()  + " ";
			// Here conditionVar1 is one-based (1 hero, 2 equip, 3 skill), so one is subtracted to
			// index itemTypes. The kind word comes before the done or "!" ending.
			tip3.text = Localization.Get(itemTypes[godBlessingAdventure.GetInfo().conditionVar1-1]) + 
								(godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_done") : "!");
			
			// Only this branch enables star1 and passes it to ReArrangeLabels, which places it
			// between tip1 and tip2.
			star1.enabled = true;
			//arrange  tips position
			ReArrangeLabels(tip1.gameObject,tip2.gameObject,tip3.gameObject,star1.gameObject);
		}
		tip4.text = godBlessingAdventure.status == 0 ? Localization.Get("godBlessHardWorker_tipa4") : Localization.Get("godBlessHardWorker_tipb4") ;
		//place tip 4 to the last position
		Vector3 pos = tip4.transform.localPosition;
		// tip4 starts where tip3 ends, using tip3's widget width, so it follows whatever text the
		// branch above produced.
		pos.x = tip3.transform.localPosition.x + tip3.GetComponent<UIWidget>().width;
		tip4.transform.localPosition = pos;
	}
	
	/// <summary>
	/// Lays the labels out left to right: each one starts at the previous one's x plus that one's
	/// UIWidget width, and keeps its own y and z. With no star, go1 acts as go2's predecessor.
	/// Example: go1 at x 0 with width 120, a star of width 30 and go2 of width 80 put the star at
	/// 120, go2 at 150 and go3 at 230.
	/// </summary>
	private void ReArrangeLabels(GameObject go1, GameObject go2, GameObject go3, GameObject mstar){
		if(mstar != null){
			mstar.transform.localPosition = new Vector3(go1.transform.localPosition.x + go1.GetComponent<UIWidget>().width
				, mstar.transform.localPosition.y,  mstar.transform.localPosition.z);
		}else{
			mstar = go1;
		}
		go2.transform.localPosition = new Vector3(mstar.transform.localPosition.x + mstar.GetComponent<UIWidget>().width 
			,go2.transform.localPosition.y,go2.transform.localPosition.z);
		go3.transform.localPosition = new Vector3(go2.transform.localPosition.x + go2.GetComponent<UIWidget>().width
			,go3.transform.localPosition.y,go3.transform.localPosition.z);
	}

	protected override void ButtonClickHandler (GameObject gameObj)
	{
		// A request is sent only at status 1 with time remaining; status is checked first, then
		// expiry, and each failure has its own popup.
		if(godBlessingAdventure.status != 1) {	//not completed
			UIManager.Open<PopUpUI>().SetPopUI(1,Localization.Get("godBlessHardWorker_btnTip1"));
		}
        else if(godBlessingAdventure.GetLeftTime() <= 0)
        {	//time up
			UIManager.Open<PopUpUI>().SetPopUI(1,Localization.Get("godBlessHardWorker_btnTip2"));
		}
        else
        {
			//be careful, we only check it do it has value at client side;
			//acturally we will double check it in the serverside when we open this window.
				//get awards
				int accomplishedID = 0;  
				// Types 6 and 7 send the id of the record that met the condition as the extra
				// parameter; all other types send 0.
				if(godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_6
                || godBlessingAdventure.GetInfo().type == AdventureInfoDataBase.TYPE_7)
                {   //basic info type or combat power type, use basic data.
					accomplishedID = godBlessingAdventure.accomplishedData.GetID();
				}
				
				// The coroutine runs on Main.instance rather than on this component, so disabling
				// or destroying this panel's object does not stop it.
				Main.instance.StartCoroutine(SendGetRewardCoroutine(godBlessingAdventure.id, accomplishedID));
		}
	}

	/// <summary>
	/// Callback for the timeout popup raised in Update: if an AnotherActivityUI is open, it drops
	/// this adventure and refreshes. Both arguments are ignored.
	/// </summary>
	private void PopUICallBack(GameObject go,bool confirm){
		if (AnotherActivityUI.instance != null){
			AnotherActivityUI.instance.RemoveAdventureAndRefresh();
		}
	}
	
	IEnumerator SendGetRewardCoroutine (int adventureID, int param)
	{
		// The third constructor argument is always 0 here; the coroutine ends when the request
		// enumerator completes.
		RpcGetadventureaward pak = new RpcGetadventureaward(adventureID, param, 0);
		yield return Main.instance.StartCoroutine(pak.GetRequestEnum());
	}
	
	#endregion
	
	//this funciton is called by ui manger tool ,and deal the event before this window disappear
	public void TaskBeforeClose(){
		// Shows a popup that names the award and carries awardData, then records the award in the
		// local profile with false as the second argument. awardData must implement IAward for the
		// cast to succeed.
		PopUpUI ui = UIManager.Open<PopUpUI>();
		ui.SetPopUI(1,(string)null,string.Format(Localization.Get("godBlessHardWorker_btnTip3"),awardData.GetName()),awardData);
		Profile.Instance.getAward((IAward)awardData,false);
	} 

	void Update()
	{
		// Polled every frame rather than counted down locally, so the display follows the
		// adventure's own clock.
		leftTime = godBlessingAdventure.GetLeftTime();
		
		if(leftTime > 0){
			timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
		}
		
		//time out	message only show once
		if(leftTime <= 0 && lastLeftTime > 0){
			timeValue.text = "00:00:00";
			UIManager.Open<PopUpUI>().SetPopUI(1,Localization.Get("godBlessHardWorker_btnTip2"),(string)null,null,PopUICallBack,null);
		}
		lastLeftTime = leftTime;
	}

}
