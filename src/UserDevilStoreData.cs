/// <summary>
/// Gives access by index, 0 to 2, to three store slots that are kept as numbered fields:
/// id_1..id_3, progressNum_1..progressNum_3, freeTime_1..freeTime_3 and get_1..get_3. The getters
/// rebuild a small array from these fields on each call, and the setters branch on the index to
/// write the matching field. GetDevilItemStatus combines them in order: whether the slot was
/// received, then whether progress meets the item's price, then whether FREEUP_CD has passed since
/// the last free enhance. GetDevilItemCD reports the remaining cooldown for the Cost state.
/// </summary>
public class UserDevilStoreData : UserDevilStoreDataBase
{
    /// <summary>
    /// Value of get_1..get_3 once that slot is received.
    /// </summary>
    public enum StoreGetStatus
    {
        get = 1,
    }

    /// <summary>
    /// Scratch arrays that are refilled from the slot fields on every getter call; they hold no
    /// state of their own.
    /// </summary>
    private int[] IDs;
	private int[] itemProgress;
	private int[] itemFreeEnhanceTime;
	private int[] itemReceive;

    /*
     * index 0-2
     */
    public DevilStoreInfoData GetDevilItemInfo(int index)
    {
        // An out-of-range index returns null without a lookup.
        if(index > 2 || index < 0)
        {
            return null;
        }
        this.IDs = new int[]{id_1,id_2,id_3};
        return StaticData.Instance.DevilStoreDictionary[this.IDs[index]];
    }

    public int GetDevilItemProgress(int index)
    {
        if(index > 2 || index < 0)
        {
            // -1 marks an out-of-range index.
            return -1;
        }
        this.itemProgress = new int[]{progressNum_1,progressNum_2,progressNum_3};
        return this.itemProgress[index];
    }

    public void AddDevilItemProgress(int index, int increase)
    {
	    // Out-of-range indices are ignored without any signal.
	    if(index > 2 || index < 0)
        {
            return;
        }
        if (index == 0)
        {
            this.progressNum_1 += increase;
        }
		else if (index == 1)
        {
            this.progressNum_2 += increase;
        }
		else
        {
            this.progressNum_3 += increase;
        }
    }

    public void UpdateDevilItemRefreshTime(int index)
    {
	    if(index > 2 || index < 0)
        {
            return;
        }
        if (index == 0)
        {
            // Stamps the current time, which restarts that slot's FREEUP_CD cooldown.
            this.freeTime_1 = TimeUtil.GetNowInt();
        }
		else if (index == 1)
        {
            this.freeTime_2 = TimeUtil.GetNowInt();
        }
		else
        {
            this.freeTime_3 = TimeUtil.GetNowInt();
        }
    }
    
    public void DevilItemSetReceived(int index)
    {
        if(index > 2 || index < 0)
        {
            return ;
        }
        if (index == 0)
        {
            this.get_1 = (int)StoreGetStatus.get;
        }
		else if (index == 1)
        {
            this.get_2 = (int)StoreGetStatus.get;
        }
		else
        {
            this.get_3 = (int)StoreGetStatus.get;
        }
   }

    public int GetDevilItemLastFreeEnhanceTime(int index)
    {
        if(index > 2 || index < 0)
        {
            return -1;
        }
        this.itemFreeEnhanceTime = new int[]{freeTime_1,freeTime_2,freeTime_3};
        return this.itemFreeEnhanceTime[index];
    }

    public bool DevilItemReceived(int index)
    {
        if(index > 2 || index < 0)
        {
            return false;
        }
        this.itemReceive = new int[]{get_1,get_2,get_3};
        // Received only when the field equals 1.
        return this.itemReceive[index] == (int)StoreGetStatus.get ? true : false;
    }

    public DevilItemStatus GetDevilItemStatus(int index)
    {
        // A received slot stays Got even if its progress also meets the price.
        if(DevilItemReceived(index))
        {
            return DevilItemStatus.Got;
        }
        DevilStoreInfoData curInfo = GetDevilItemInfo(index);
        int curProgress = GetDevilItemProgress(index);
        if(curProgress >= curInfo.price)
        {
            return DevilItemStatus.Receiving;
        }
        else
        {
            int lastTime = GetDevilItemLastFreeEnhanceTime(index);
            // Free only after lastTime + FREEUP_CD has passed; at exactly that second the slot is
            // still Cost.
            if(TimeUtil.GetNowInt() > lastTime + FREEUP_CD)
            {
                return DevilItemStatus.Free;
            }
            else
            {
                return DevilItemStatus.Cost;
            }
        }
    }

    public int GetDevilItemCD(int index)
    {
        DevilItemStatus status = GetDevilItemStatus(index);
        if(status ==  DevilItemStatus.Cost)
        {
            int lastTime = GetDevilItemLastFreeEnhanceTime(index);
            DevilStoreInfoData curInfo = GetDevilItemInfo(index);
            // Seconds left until the next free enhance, positive in the Cost state; every other
            // state gives -1.
            return lastTime + FREEUP_CD - TimeUtil.GetNowInt();
        }
        return -1;
    }
}
