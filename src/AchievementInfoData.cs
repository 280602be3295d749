/// <summary>
/// JSON:
///{"catalog":2,"condition":15,"conditionVar1":null,"conditionVar2":2003,"desc":"\u9999\u5B50\u5DF2\u83B7\u53D6 [2003]\u6B66\u5668ID","id":156,"itemId":50126,"itemNum":1,"itemType":5,"trigger":116,"triggerVar":2,
///"isReward":false,"isNew":false,"completeNum":8819}
/// </summary>
public class AchievementInfoData : AchievementInfoDataBase
{
    /// <summary>
    /// Achievement whose icon GetPicName replaces with a fixed picture name, once the item type has
    /// been chosen and before any item icon is looked up.
    /// </summary>
    private const int PresentAchieveID = 2272;
    /// <summary>
    /// Backing field of the isNew property. SetUserData writes it from the server's nonzero or zero
    /// flag.
    /// </summary>
    private bool _isNew = false;

    /// <summary>
    /// -1:不满足条件 0,未领取 1：已领取
    /// </summary>
    public enum RewardType
    {
        /// <summary>
        /// Starting value of isReward. It stays until SetUserData receives a day, week or other
        /// record; any other object leaves it unchanged.
        /// </summary>
        Untriggered = -2, 
        UnComplete = -1, 
        Rewarding = 0, 
        Rewarded = 1
    }
    /// <summary>
    /// SetUserData maps the pair award 1 and status 1 to Rewarding and award 0 and status 1 to
    /// Rewarded; every other pair becomes UnComplete.
    /// </summary>
    public RewardType isReward = RewardType.Untriggered;
    public bool handBookNew = false;
    /// <summary>
    /// Progress count, copied from proNum in every branch of SetUserData.
    /// </summary>
    public int completeNum = 0;
    public bool isPopped = false;  //周我的战绩上一周是否有过弹窗
    /// <summary>
    /// isOverdue counts the reset deadline from this value. Only day and week records set it, so
    /// other records keep 0.
    /// </summary>
    public int lastModityTime = 0; //上次修改时间
    
    public AchievementInfoData() { }

    /// <summary>
    /// Copies only the configuration fields. conditionVar1, completeNum, isReward and the new,
    /// popped and handbook flags keep their defaults in the copy.
    /// </summary>
    public AchievementInfoData(AchievementInfoData data)
    {
        id = data.id;
        catalog = data.catalog;
        trigger = data.trigger;
        triggerVar = data.triggerVar;
        desc = data.desc;
        condition = data.condition;
        conditionVar2 = data.conditionVar2;
        itemType = data.itemType;
        itemId = data.itemId;
        itemNum = data.itemNum;
    }

    public static readonly int firstSkillAchieve = 1843; //首次技能系统开启面板成就
    public static readonly int firstRaiseStarAchieve = 1844; //首次升星成就

      /// <summary>
    /// 对应服务器返回的数据 SetUserData的参数
    /// </summary>
    public void SetUserData(object userInfo)
    {
        // The runtime type of the record picks the branch. Each branch fills progress and flags,
        // then registers flags for catalog with AchievementManager, cast to AchieveType. For
        // example, award 1 with status 1 gives Rewarding and adds a rewarding flag.
        if (userInfo is UserAchievementDayDataBase)
        {
            var info = (userInfo as UserAchievementDayDataBase);
            completeNum = info.proNum;
            // Any nonzero server value counts as true, and only 0 counts as false.
            isNew = info.isNew == 0 ? false : true;
            handBookNew = (info.handBookNew == 0 ? false : true);
            isPopped = info.isPop == 1;
            lastModityTime = info.lastModify;
            // For day and week records the new flag is added without the IsTriggered check that
            // the other branch applies.
            if (isNew)
                AchievementManager.Instance.AddNewFlag((AchieveType)catalog);
            if (info.award == 0 && info.status == 1)
                isReward = RewardType.Rewarded;
            else if (info.award == 1 && info.status == 1)
            {
                isReward = RewardType.Rewarding;
                AchievementManager.Instance.AddRewardingFlag((AchieveType)catalog);
                // The duplicated flag needs both states at once: still new and reward not yet
                // claimed.
                if (isNew)
                    AchievementManager.Instance.AddDuplicatedFlag((AchieveType)catalog);
            }
            else
                isReward = RewardType.UnComplete;
        }
        else if (userInfo is UserAchievementWeekDataBase)
        {
            var info = (userInfo as UserAchievementWeekDataBase);
            completeNum = info.proNum;
            isNew = info.isNew == 0 ? false : true;
            handBookNew = (info.handBookNew == 0 ? false : true);
            lastModityTime = info.lastModify;
            isPopped = info.isPop == 1;
            if (isNew)
                AchievementManager.Instance.AddNewFlag((AchieveType)catalog);
            if (info.award == 0 && info.status == 1)
                isReward = RewardType.Rewarded;
            else if (info.award == 1 && info.status == 1)
            {
                isReward = RewardType.Rewarding;
                AchievementManager.Instance.AddRewardingFlag((AchieveType)catalog);
                if (isNew)
                    AchievementManager.Instance.AddDuplicatedFlag((AchieveType)catalog);
            }
            else
                isReward = RewardType.UnComplete;
        }
        else if (userInfo is UserAchievementOtherDataBase)
        {
            // This branch sets neither isPopped nor lastModityTime, so isOverdue keeps reading the
            // earlier value, or 0.
            var info = (userInfo as UserAchievementOtherDataBase);
            completeNum = info.proNum;
            isNew = info.isNew == 0 ? false : true;
            handBookNew = (info.handBookNew == 0 ? false : true);
            if (info.award == 0 && info.status == 1)
                isReward = RewardType.Rewarded;
            else if (info.award == 1 && info.status == 1)
            {
                isReward = RewardType.Rewarding;
                AchievementManager.Instance.AddRewardingFlag((AchieveType)catalog); //每次服务器都会下发一次
            }
            else
                isReward = RewardType.UnComplete;
            // This runs after isReward has been set, because the duplicated flag below checks for
            // Rewarding. It also needs IsTriggered before any flag is added.
            if (isNew)
            {
                if (AchievementManager.Instance.IsTriggered(this))
                {
                    AchievementManager.Instance.AddNewFlag((AchieveType)catalog);
                    if(isReward == RewardType.Rewarding)
                        AchievementManager.Instance.AddDuplicatedFlag((AchieveType)catalog);
                }
            }
        }
    }

    /// <summary>
    /// Builds the reward item from the three configuration fields through UserItemData.CreateFrom.
    /// </summary>
    public UserItemData getItemdata()
    {
        return UserItemData.CreateFrom(itemType, itemId, itemNum);
    }

    /// <summary>
    /// Uses the same three conditions under which the other branch of SetUserData adds a duplicated
    /// flag.
    /// </summary>
    public  bool IsDuplicated()
    {
        return AchievementManager.Instance.IsTriggered(this) && isNew && isReward == RewardType.Rewarding;
    }

    /// <summary>
    /// Catalog 1 compares TimeUtil.GetNextHourInt(lastModityTime) with the current time, and
    /// catalog 2 uses GetNextFridayHourInt. Every other catalog returns false.
    /// </summary>
    public bool isOverdue()
    {
        int time = 0;
        if (catalog == 1)
        {
            time = TimeUtil.GetNextHourInt(lastModityTime);
            return time < TimeUtil.GetNowInt();
        }
        else if (catalog == 2)
        {
            time = TimeUtil.GetNextFridayHourInt(lastModityTime);
            return time < TimeUtil.GetNowInt();
        }
        return false;
    }

    public bool isNew
    {
        get { return _isNew; }
        set { _isNew = value; }
    }
    /// <summary>
    /// Any catalog other than AT_LIMIT indexes Const.ACHIEVE_TYPE. A limit achievement instead
    /// builds a UserItemData from condition, trigger and conditionVar2 and returns that item's
    /// icon.
    /// </summary>
    public string GetPicName()
    {
        if ((int)AchieveType.AT_LIMIT != catalog)
        {
            // Catalog must be at least 1 here; catalog 1 reads element 0 and catalog 2 reads
            // element 1.
            return Const.ACHIEVE_TYPE[catalog - 1];
        }
        UserItemData item = new UserItemData();
        if ((int)Const.AchieveCondition.AC_LIMIT_HERO_LEVEL == condition)
        {
            item.itemType = UserItemDataBase.CATEGORY_HERO;
        }
        else if ((int)Const.AchieveCondition.AC_LIMIT_EQUIP_LEVEL == condition)
        {
            item.itemType = UserItemDataBase.CATEGORY_EQUIP;
        }
        else if ((int)Const.AchieveCondition.AC_LIMIT_SKILL_LEVEL == condition)
        {
            item.itemType = UserItemDataBase.CATEGORY_SKILL;
        }
        else
        {
            // When the condition is none of the three level kinds, the item type is trigger minus
            // one. For example, trigger 5 gives item type 4.
            item.itemType = trigger-1;
        }

        //此项不同　26号成就　两个图标
        if (id == PresentAchieveID)
            return "TX_4x_xj";
        // conditionVar2 becomes the item id that GetIcon resolves.
        item.itemId = conditionVar2;
        return item.GetIcon();
    }
}
