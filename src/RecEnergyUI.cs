/*
 * Shows a daily energy pickup that can be claimed once in each of two server-time windows,
 * 12:00–14:00 and 18:00–20:00. GetRewardEndTime classifies the current moment, getLeftTime turns
 * that into seconds left and stores it, and InitUI switches between the claim view and one of two
 * notices. Update counts leftTime down each frame and, once a second, checks whether a closed view
 * can reopen; currState keeps each switch from repeating.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class RecEnergyUI : BaseRecEnergyUI
{
	public static RecEnergyUI instance;
	
	
	public int recEnergyAmount;
	
	public const int START_TIME_NOON = 12;
	public const int END_TIME_NOON = 14;
	public const int START_TIME_NIGHT = 18;
	public const int END_TIME_NIGHT = 20;


    private float leftTime = -1;
    public enum CurrState
    {
        HaveNotInit,
        CanntEat,
        CanEat,
    }
    public CurrState currState = CurrState.HaveNotInit;

	/// <summary>
	/// InitUI uses index 0 for the claimable view, 1 when this window's pickup was already taken,
	/// and 2 outside both windows.
	/// </summary>
	private readonly string[] turkeyPics = {"GOD_qy_csj_wc", "GOD_qy_csj_yc", "GOD_qy_csj_k"};
    private float lastSecond;

    void Start()
    {
        lastSecond = Time.realtimeSinceStartup;
    }
    
	protected override void Initialite ()
	{
		base.Initialite ();
		
		instance = this;
    }
	
	protected override void Terminate ()
	{
		base.Terminate ();
		
		instance = null;
	}
	
	//init timelimit
	private void InitUI(bool isShowButton){
		if(isShowButton){
			btnGet.gameObject.transform.parent.gameObject.SetActive(true);
			notice.gameObject.SetActive(false);
			timeInfo.gameObject.SetActive(true);
            itemPic.mainTexture = Util.GetIconTexture(turkeyPics[0], false);
            currState = CurrState.CanEat;
        }else{
            btnGet.gameObject.transform.parent.gameObject.SetActive(false);
            notice.gameObject.SetActive(true);
            timeInfo.gameObject.SetActive(false);
            currState = CurrState.CanntEat;
            // A positive end time here, such as when the local countdown reaches zero just before
            // the server hour rolls over, leaves the picture and notice as they were.
            int curEndTime = GetRewardEndTime();
            if (curEndTime == -1)
            {
                itemPic.mainTexture = Util.GetIconTexture(turkeyPics[2], false);
                notice.text = Localization.Get("RecEnergy_notice1");
            }
            else if (curEndTime == -2)
            {
                itemPic.mainTexture = Util.GetIconTexture(turkeyPics[1], false);
                notice.text = Localization.Get("RecEnergy_notice");
            }
        }
    }
	
	public void updateData() {
		
		recEnergyAmount = UserDataBase.REC_ENERGY;
		itemDes.text = string.Format(Localization.Get("RecEnergy_des"),UserDataBase.REC_ENERGY.ToString());
		label6.text = UserDataBase.REC_ENERGY.ToString();
		AnotherActivityUI.instance.titleName.text = Localization.Get("RecEnergy_title");
		
		leftTime = getLeftTime();
		
		// Any non-positive value, including the -1 that getLeftTime returns for both closed cases,
		// shows the notice view.
		if(leftTime <= 0){
			InitUI(false);
		}else{
			InitUI(true);
		}
		
	}
	
	protected override void ButtonClickHandler (GameObject go)
	{
		base.ButtonClickHandler (go);
		
		// Only the outside-window result is stopped on the client; the request runs on
		// Main.instance.
		if(GetRewardEndTime() != -1){
			Main.instance.StartCoroutine(GetEnergy ());
		}else{
			UIManager.Open<PopUpUI>().SetPopUI(Localization.Get("RecEnergy_notice1"));
		}
    }

    void Update()
    {
        if (leftTime > 0)
        {
            leftTime -= Time.deltaTime;
            timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
        }
        // currState makes this switch happen once; after it, leftTime stays non-positive until the
        // per-second check below resyncs it.
        if ((leftTime <= 0) && (currState == CurrState.CanEat))
        {
            currState = CurrState.CanntEat;
            print("switch to cann't eat");
            InitUI(false);
        }

        // Uses realtimeSinceStartup, so the check runs about once per real second whatever the
        // time scale. getLeftTime also overwrites leftTime, restarting the countdown from the
        // server value.
        if (Time.realtimeSinceStartup - lastSecond > 1)
        {
            lastSecond = Time.realtimeSinceStartup;
            if ((currState == CurrState.CanntEat) && (getLeftTime() != -1))
            {
                currState = CurrState.CanEat;
                print("switch to can eat");
                InitUI(true);
            }
        }
	}

    public static int GetRewardEndTime()
    {
        DateTime serverTime = TimeUtil.GetNow();
        DateTime energyGetTime = TimeUtil.IntToDataTime(Profile.Instance.user.energyGetTime);

        // Hours 12–13 and 18–19 run up to 13:59:59 and 19:59:59, that is, before END_TIME_NOON and
        // END_TIME_NIGHT.
        if (((serverTime.Hour >= START_TIME_NOON) && (serverTime.Hour <= 13)) ||
                ((serverTime.Hour >= START_TIME_NIGHT) && (serverTime.Hour <= 19)))
        {
            // Returns -2 when the last claim fell in the same window on the same day; for example,
            // now 12:40 with a claim at 12:05 today. A claim at 12:05 yesterday passes, and the
            // 14:00 end time is returned.
            if (((energyGetTime.Hour >= START_TIME_NOON) && (energyGetTime.Hour <= 13)) && TimeUtil.IsSameDay(serverTime, energyGetTime) && 
                ((serverTime.Hour >= START_TIME_NOON) && (serverTime.Hour <= 13)))//in this peroid axe alrealy geted
            {
                return -2;
            }
            if (((energyGetTime.Hour >= START_TIME_NIGHT) && (energyGetTime.Hour <= 19)) && TimeUtil.IsSameDay(serverTime, energyGetTime) && 
                ((serverTime.Hour >= START_TIME_NIGHT) && (serverTime.Hour <= 19)))
            {
                return -2;
            }

            if ((serverTime.Hour >= START_TIME_NOON) && (serverTime.Hour <= 13))
            {
               
                DateTime tempEndTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, END_TIME_NOON, 0, 0);
                return TimeUtil.DataTimeToInt(tempEndTime);
            }
            else
            {
                DateTime tempEndTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, END_TIME_NIGHT, 0, 0);
                return TimeUtil.DataTimeToInt(tempEndTime);
            }
        }

        return -1;
	}
	//you cann't get reward, -1 mean cann't get because of time limited,-2 mean you has geted a reward within this noord peroid
	public int getLeftTime(){
		int time = GetRewardEndTime();
		// Both closed cases return -1, while the field keeps the exact -1 or -2.
		if(time == -1 || time == -2){ leftTime = time;return -1; }
		
		// Treated as seconds, since Update subtracts Time.deltaTime from the same value; for
		// example, 13:30 gives 1800 before the 14:00 end.
		int tempLeft = time - TimeUtil.GetNowInt();
		leftTime = tempLeft;
		
		return tempLeft;
	}

	IEnumerator GetEnergy ()
	{
		RpcRecenergy pak = new RpcRecenergy();
		yield return CoroutineUtil.Instance.StartCoroutine(pak.GetRequestEnum());
		
	}

}
