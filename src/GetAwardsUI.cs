/*
 * Modal panel that shows up to five rewards, given as IAward lists, single awards, item data or
 * chest contents. Each SetAwardUI overload first stores the list in curAwards, then calls
 * SetAwardArrange to place and show the slots and SetAwardData to fill them, always in that order.
 * Item-data lists are first merged so that repeats of the same item appear as one stack. A sound
 * plays on Start, and closing the panel runs HeroShowerUI.TryShow(false).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetAwardsUI : BaseGetAwardsUI, IForward, IModal
{
    public List<IAward> curAwards;

    protected override void Initialite()
    {
        base.Initialite();
        openHitPoint = new Vector3(0f, 0f, -0.1f);
    }
    
    void Start()
    {
        AudioManager.instance.PlayClip("ui/award");
    }

    /// <summary>
    /// 处理经验物品.
    /// </summary>
    private void processAwardList(List<UserItemData> awardList)
    {
        // Merges entries with the same itemType and itemId by adding up their counts, keeping the
        // order of first appearance. For example gold 100, gold 50 and gem 3 become gold 150 and
        // gem 3.
        bool isExist = false;
        List<UserItemData> processList = new List<UserItemData>();
        foreach (UserItemData uiData in awardList)
        {
            isExist = false;
            foreach (UserItemData processData in processList)
            {
                if (uiData.itemType == processData.itemType &&
                    uiData.itemId == processData.itemId)
                {
                    processData.itemNum += uiData.itemNum;
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                // The sums are added to these new objects, so the itemNum values in the caller's
                // list are left unchanged.
                UserItemData processData = new UserItemData();
                Data.CopyValue(uiData, processData);
                processList.Add(processData);
            }
        }

        List<IAward> awards = new List<IAward>();
        foreach (UserItemData newItem in processList)
        {
            awards.Add(newItem);
        }
        curAwards = awards;
    }

    /// <summary>
    /// 设置奖励面板物品.
    /// </summary>
    /// <param name="awardList">UserItemData.</param>
    public void SetAwardUI(List<IAward> awardList)
    {
        // Keeps the caller's own list rather than a copy.
        curAwards = awardList;
        SetAwardArrange(curAwards.Count);
        SetAwardData(curAwards);
        
    }

	public void SetAwardUI(IAward award)
	{
		List<IAward> awardList = new List<IAward> ();
		awardList.Add (award);
		curAwards = awardList;
		SetAwardArrange (curAwards.Count);
		SetAwardData (curAwards);
	}

    public void SetAwardUI(List<UserItemData> awardList)
    {
        processAwardList(awardList);
        SetAwardArrange(curAwards.Count);
        SetAwardData(curAwards);
    }

    /// <summary>
    /// 设置奖励面板物品 根据宝箱中物品的类型.
    /// </summary>
    /// <param name="awardList">ChestInfoData.</param>
    public void SetAwardUI(List<ChestInfoData> awardList)
    {
        List<IAward> awards = new List<IAward>();
        foreach (ChestInfoData info in awardList)
        {
            awards.Add(info);
        }

        curAwards = awards;

        SetAwardArrange(awards.Count);
        SetAwardData(awards);
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnClose.gameObject)
        {
            UIManager.Close<GetAwardsUI>();
        }
    }

    protected override void Terminate() 
    {
        base.Terminate();
        HeroShowerUI.TryShow(false);
    }

    //设置奖励在中间排列
    private void SetAwardArrange(int awardCount)
    {
        // The tables are indexed by awardCount minus 1 and give the first slot's x offset, the
        // spacing and the name label width. For 2 awards the slots land at x = -80 and 80, each
        // with a label 180 wide.
        int[] posS = new int[]{0, 80, 120, 180, 200};
        int[] disS = new int[]{0, 160, 120, 120, 100};
        int[] widthS = new int[]{400, 180, 150, 130, 115};
        if (awardCount == 0) 
        {
            // With no awards, every slot is hidden and nothing is positioned.
            for (int i = 0; i < awards.items.Count; i++) 
            {
                awards.items[i].SetActive(false);
            }
            return;
        }
        // Capped at 5 because the tables have five entries.
        awardCount = Mathf.Min(awardCount, 5);
        Vector3 pos = Vector3.zero;
        for (int i = 0; i < awards.items.Count; i++)
        {
            // Slots beyond the count are hidden, but they are still moved using the same spacing.
            awards.items[i].SetActive(i < awardCount);
            pos = awards.items[i].transform.localPosition;
            pos.x = i * disS[awardCount - 1] - posS[awardCount -1];
            awards.items[i].transform.localPosition = pos;
            ItemRender item = awards.items[i].GetComponent<ItemRender>();
            if (item != null && item.labelName != null)
            {
                item.labelName.width = widthS[awardCount -1];
            }
        }
    }


    //设置数据
    private void SetAwardData(List<IAward> awardList) 
    {
        // Only the first five awards are filled, matching the cap in SetAwardArrange. The slot
        // list must have at least that many items.
        int count = Mathf.Min(awardList.Count, 5);
        for (int i = 0; i < count; i++)
        {
            // A fresh UserItemData holding the award's type, count and id is passed to the tips
            // handler, whatever the award's concrete type.
            UserItemData info = new UserItemData();
            ItemRender item = awards.items[i].GetComponent<ItemRender>();
            TipsHandler tv = awards.items[i].GetComponent<TipsHandler>();
            item.data = awardList[i];
            info.itemType = awardList[i].GetItemType();
            info.itemNum = awardList[i].GetItemNum();
            info.itemId = awardList[i].GetItemId();

            tv.SetTypeBaseOnUserItem(info);
            // The full-energy award gets its label rewritten with the player's maximum energy.
            // This is written after item.data is set.
            if (awardList[i].GetItemType() == UserItemDataBase.CATEGORY_USER &&
                awardList[i].GetItemId() == UserItemDataBase.USER_ENERGY_FULL)
            {
                item.labelName.text = String.Format(Localization.Get("getAward_Energy"), Profile.Instance.user.maxEnergy);
            }
        }
    }
}
