/*
 * Lists the arena rewards earned in the last period and claims them. refresh copies the last rank,
 * percent and times into Profile and, only when lastAward is 1, keeps each reward entry whose
 * bounds match. TakeAward closes the dialog, sends RpcArenaaward and then refreshes ArenaUI if
 * that screen is still open.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ArenaTakeAwardUI : BaseBossTakeAwardUI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();

		refresh();
	}

	/// <summary> 刷新显示 </summary>
	private void refresh()
	{
		title.text = Localization.Get("arena_award");

		// These Profile fields hold the values the matching below compares against.
		Profile.Instance.awardRank = Profile.Instance.userArena.lastRank;
		Profile.Instance.awardPercent = Profile.Instance.userArena.lastPercent;
		Profile.Instance.awardTimes = Profile.Instance.userArena.lastTimes;

		List<AwardInfoData> datas = new List<AwardInfoData>();
		
		if(Profile.Instance.userArena.lastAward == 1){
			List<AwardInfoData> rankList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.ASSIGN_RANK);
			List<AwardInfoData> rangeList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.SECTION_RANK);
			List<AwardInfoData> percentList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.SECTION_RANK_PERCENT);
			List<AwardInfoData> timesList = StaticData.Instance.getAwardByType(AwardInfoData.ARENA_AWARD, AwardInfoData.TIMES);

			foreach(AwardInfoData info in rankList){
				// Fixed-rank rewards match only the exact rank stored in maxNum.
				if((int)info.maxNum == Profile.Instance.awardRank){
					datas.Add(info);
				}
			}

			foreach(AwardInfoData info in rangeList){
				int max = (int)info.maxNum;
				// The lower bound is exclusive: minNum 10 and maxNum 20 match ranks 11 to 20.
				int min = (int)info.minNum + 1;
				if(max >= Profile.Instance.awardRank && min <= Profile.Instance.awardRank){
					datas.Add(info);
				}
			}

			foreach(AwardInfoData info in percentList){
				// The percent band is minNum < percent <= maxNum, compared without the int casts
				// used for ranks.
				if(info.maxNum >= Profile.Instance.awardPercent && info.minNum < Profile.Instance.awardPercent){
					datas.Add(info);
				}
			}

			foreach(AwardInfoData info in timesList){
				int max = (int)info.maxNum;
				int min = (int)info.minNum + 1;
				// A maxNum of 0 means no upper limit, so minNum 30 and maxNum 0 match 31 or more
				// challenges.
				if(max >= Profile.Instance.awardTimes || max == 0){
					if(min <= Profile.Instance.awardTimes){
						datas.Add(info);
					}					
				}	
			}
		}
		awardList.setData(datas);
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject){
			UIManager.Close(this);
		}else if(gameObj == btnTake.gameObject){
			Main.instance.StartCoroutine(TakeAward());
		}
	}

	IEnumerator TakeAward()
	{
		// Runs on Main so the coroutine keeps going after this dialog has closed.
		UIManager.Close(this);
		yield return Main.instance.StartCoroutine(new RpcArenaaward().GetRequestEnum());

		if(ArenaUI.instance != null){
			ArenaUI.instance.refresh ();
		}
	}
}
