/*
 * Builds the daily sign-in list for the current 30-day block and claims rewards.
 * RefreshListItemInfo reads each day of the block from the static sign-in table and sets its state
 * from the user's signId and signFlag. OnContentClick turns a click on a cell into a server
 * request, a VIP popup or an info popup, depending on the cell's state. RpcGetSignaward waits for
 * the request, updates the cell and signFlag, and shows the award window. Only after that window
 * closes does it grant the items and refresh the list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SignInUI : BaseSignInUI
{   
    public static SignInUI instance;
    /// <summary>
    ///  初始化
    /// </summary>
    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
    }

    // 工具使用后刷新数据
    public void updateData()
    {
        Profile.Instance.user.RefreshLastLoginTime();
        RefreshListItemInfo();
        itemList.onContentClick += OnContentClick;
    }

    /// <summary>
    /// 当该组件被摧毁时
    /// </summary>
    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
        itemList.onContentClick -= OnContentClick;
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
    }

    /// <summary>
    ///  刷新每日登陆的物品列表信息
    /// </summary>
    private void RefreshListItemInfo()
    {
        List<SigninInfoData> list = new List<SigninInfoData>();
        // When signId is past the table size, the method returns and the list keeps whatever data
        // it already had.
        if (Profile.Instance.user.signId > StaticData.Instance.SignInfoDictionary.Count)
        {
            return;
        }
        //  该for循环类似分页。STATE_CANRECEIEVE可能跨越2个页(例：大部分玩家第1页走完就算是签到过了，之前从第2页开始)
        for (int j = (Profile.Instance.user.signId - 1) / 30 * 30 + 1; j < (Profile.Instance.user.signId - 1) / 30 * 30 + 31; j++)
        {
            // The block starts at (signId - 1) / 30 * 30 + 1 using integer division. For example,
            // signId 30 gives days 1 to 30, and signId 31 or 45 gives days 31 to 60. Days missing
            // from the table are skipped, so the list can hold fewer than 30 cells.
            SigninInfoData data = null;
            if (StaticData.Instance.SignInfoDictionary.TryGetValue(j, out data) && null != data)
            {
                // Days before signId count as claimed and days after it are locked;
                // STATE_HASNOTARRIVED is never assigned here.
                if (Profile.Instance.user.signId > j)
                {
                    data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                }
                else if(Profile.Instance.user.signId == j)
                {
                    switch (Profile.Instance.user.signFlag)                                              // 物品状态
                    {
                        // signFlag 0 means today is unclaimed. 1 means the base reward was taken,
                        // leaving STATE_ONCE when the day carries a VIP bonus. 2 or any other
                        // value means the day is fully claimed. These match the values
                        // RpcGetSignaward writes.
                        case 0:
                            data.state = SIGNAWARDITEMSTATE.STATE_CANRECEIEVE;
                            break;
                        case 1:
                            if(data.vipLevel == 0)
                            {
                                data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                            }
                            else
                            {
                                data.state = SIGNAWARDITEMSTATE.STATE_ONCE;
                            }
                            break;
                        case 2:
                            data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                            break;
                        default:
                            data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                            break;
                    }
                }
                else
                {
                        data.state = SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE;
                }

                list.Add(data);
            }
        }       
     
        // An empty result leaves the previous list data in place.
        if (list.Count > 0)
        {
            itemList.setData(list,true);
        }
    }

    protected override void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target)
    {
        SigninInfoData _data = itemList.getData(go) as SigninInfoData;
        if (_data.state == SIGNAWARDITEMSTATE.STATE_ONCE)                                               // 领取双倍奖励
        {  
            // The popup's second button leads to the store through PopUIChooseCallBack, and the
            // required level is passed twice to the localized format.
            if (_data.vipLevel > Profile.Instance.user.vipLevel)
            {
                UIManager.Open<PopUpUI>();
                PopUpUI ui = null;
                ui = UIManager.Get<PopUpUI>();
                ui.SetPopUI(2, string.Format(Localization.Get("signInUI_popUI_content"), _data.vipLevel,_data.vipLevel), null,null, PopUIChooseCallBack);
                ui.SetBtnText(Localization.Get("signInUI_popUI_close"), Localization.Get("signInUI_popUI_pay"));
                ui.SetBtnIcon(null,Const.BTN_ICON[0]);
            }
            else if(_data.vipLevel >0)
            {
                Main.instance.StartCoroutine(RpcGetSignaward(go));
            }
        } 
        else if (_data.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE)                                  // 领取奖励                   
        {        
            Main.instance.StartCoroutine(RpcGetSignaward(go));                          
        }
        else if (_data.state == SIGNAWARDITEMSTATE.STATE_HASNOTARRIVED)                                // 已经领取过
        {
            PopUpUI ui = null;
            UIManager.Open<PopUpUI>();
            ui = UIManager.Get<PopUpUI>();
            ui.SetPopUI(1, Localization.Get("signInUI_popUI_Claimed"), null, null);
        }                                  
        else if (_data.state == SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE && go == target)               // 尚未抵达 
        {
            // Requiring go == target limits this popup to clicks on the cell object itself.
            PopUpUI ui = null;
            UIManager.Open<PopUpUI>();
            ui = UIManager.Get<PopUpUI>();
            ui.SetPopUI(1, Localization.Get("signInUI_popUI_cannotClaim"), null, null);
        }
        // The base handler runs after every branch, including states that take no action.
        base.OnContentClick(panel, go, target);
    }

    /// <summary>
    /// 每日签到领取奖励的rpc
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    private IEnumerator RpcGetSignaward(GameObject go)
    {
        var rpc = new RpcGetsignaward();
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
        SigninInfoData _data = itemList.getData(go) as SigninInfoData;
        bool bDouble = false;
        bool bClaimed = false;
        if (_data.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE)                            // 之前没有领取过
        {
            bClaimed = true;
            UIManager.Open<SignInAwardUI>();
            SignInAwardUI ui = UIManager.Get<SignInAwardUI>();
            if (_data.vipLevel > 0)                                                 // 有VIP等级，则每日对应的奖励双倍
            {
                // If the user is below the bonus level, the cell moves to STATE_ONCE with signFlag
                // 1 and a single award, so the second half can be claimed after an upgrade.
                // Otherwise both halves are granted at once with signFlag 2.
                if (_data.vipLevel > Profile.Instance.user.vipLevel)               // vip等级小于该配置中的VIP等级，奖励减半并取消领取VIP奖励的资格
                {
                    _data.state = SIGNAWARDITEMSTATE.STATE_ONCE;
                    ui.SetSignInAwardUIData(_data, false);
                    Profile.Instance.user.signFlag = 1;
                }
                else                                                                // 之前没有领取VIP奖励且vip等级符合配置中的条件
                {
                    bDouble = true;
                    ui.SetSignInAwardUIData(_data, true);
                    _data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                    Profile.Instance.user.signFlag = 2;
                }
            }
            else                                                                   // 如果没有VIP奖励，
            {
                ui.SetSignInAwardUIData(_data, false);
                _data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                Profile.Instance.user.signFlag = 1;
            }
        }                                                                             
        else if (_data.state == SIGNAWARDITEMSTATE.STATE_ONCE && _data.vipLevel > 0 && _data.vipLevel <= Profile.Instance.user.vipLevel)
        {
            // Claiming the pending VIP half shows the award without the double flag and grants
            // itemNum once, which finishes the day with signFlag 2.
            UIManager.Open<SignInAwardUI>();
            SignInAwardUI ui = UIManager.Get<SignInAwardUI>();
            _data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
            ui.SetSignInAwardUIData(_data, false);
            Profile.Instance.user.signFlag = 2;
            bClaimed = true;
        }
        SignInAwardUI _ui = UIManager.Get<SignInAwardUI>();
        // Polls each frame until the award window is destroyed, since a destroyed Unity object
        // tests false. The loop is skipped when Get returned nothing.
        while(_ui)
        {
            yield return new WaitForEndOfFrame();
        }
        SigninInfoData iData = null;
        // The reward comes from the table entry at signId, not from the clicked cell. bDouble
        // doubles the count, so itemNum 5 becomes 10.
        if (bClaimed && StaticData.Instance.SignInfoDictionary.TryGetValue(Profile.Instance.user.signId, out iData) && null != iData)
        {
            Profile.Instance.getAward(iData.itemType, iData.itemId, bDouble? iData.itemNum*2:iData.itemNum);

            HeroShowerUI.TryShow(false);
        }

        
        // The cells are refreshed whether or not anything was claimed.
        itemList.updateScrollListItems();
        if (VipTeamUI.instance != null)
        {
            VipTeamUI.instance.RefreshCountTag();
        }
    }
    public void PopUIChooseCallBack(GameObject obj,bool b)
    {
        // The confirm button closes the popup and opens the store on its diamond tab; the other
        // button does nothing here.
        if(b)
        {
            UIManager.Close<PopUpUI>();
            UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
        }
        else
        {
            
        }
    }
}
