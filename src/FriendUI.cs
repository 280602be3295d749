/*
 * Drives the friends screen with three tabs: a friend list, a meet panel of incoming requests and
 * recommendations, and a master/slave panel with its own three sub-tabs. TabClickHandler switches
 * panels and calls the matching list refresh or setMasterPage. Button and list clicks start RPC
 * coroutines that refresh the same views when the request finishes. Friend and request lists are
 * copied before sorting, while the slave, share and recommendation lists are sorted in place. The
 * static instance is valid from Initialite until Terminate.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Date = System.DateTime;


public class FriendUI : BaseFriendUI, IPushPanel
{
    /// <summary>
    /// Set in Initialite and cleared in Terminate so other code can reach the open screen.
    /// </summary>
    public static FriendUI instance;
    protected override void Terminate()
    {
        instance = null;
        // masterGift holds the instantiated gift items and is destroyed together with the screen.
        if (this.masterGift != null)
            UnityEngine.Object.Destroy(this.masterGift.gameObject);
        base.Terminate();
    }
    #region IPushPanel implementation
    public virtual void TaskBeforeReturnHome()
    {
        // Leaving for home clears the profile's new-friend and new-slave markers.
        Profile.Instance.clearNewFriendAndSalve();
    }
    #endregion

    private void setNewFlag(GameObject parent, UILabel label, int num)
    {
        // Counts above 99 display as 99 (150 shows 99), and the badge is hidden when the count is
        // zero or less.
        label.text = Mathf.Min(99, num).ToString();//数字显示限制两位
        parent.gameObject.SetActive(num > 0);
    }

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        titleStr = "friendUI_tab1";
        input.defaultText = Localization.Get("friendUI_clickInputPlayerID");

        // Labels are added in tab order: index 0 friend list, 1 meet panel, 2 master panel,
        // matching the branches in TabClickHandler.
        List<string> tabsList = new List<string>();
        tabsList.Add(Localization.Get("friendUI_tab1"));
        tabsList.Add(Localization.Get("friendUI_tab2"));
        tabsList.Add(Localization.Get("friendUI_tab3"));
        tabs.setData(tabsList);

        masterTabs.GetItem<UIZoomButton>(0).text = Localization.Get("friendUI_master_tab1");
        masterTabs.GetItem<UIZoomButton>(1).text = Localization.Get("friendUI_master_tab2");
        masterTabs.GetItem<UIZoomButton>(2).text = Localization.Get("friendUI_master_tab3");
        // masterTabs gets an added handler while tabs has its handler assigned. Both lead to
        // TabClickHandler, which tells them apart by its content argument.
        masterTabs.onContentSelected += TabClickHandler;

        setNewCount();

        tabs.onContentSelected = TabClickHandler;
        // The meet panel, index 1, is the starting tab.
        tabs.SetSelected(1);
        achieveList.onContentClick = OnContentClick;

        masterAwardList.onContentClick = OnContentClick;

        // The gift preview is built here; it returns early when the player already has a master.
        setMasterGift();
        masterTabs.selectIndex = 0;
    }

    private void setNewCount()
    {
        // Each count feeds two badges, one for the controls without a suffix and one for the
        // copies suffixed 0.
        setNewFlag(count_Friend.gameObject, txtNum_Friend, Profile.Instance.getNewFriendNum());
        setNewFlag(count_Slave.gameObject, txtNum_Slave, Profile.Instance.getNewSlaveNum());
        setNewFlag(count_Apply.gameObject, txtNum_Apply, Profile.Instance.userFriendRequestData.Count);

        setNewFlag(count_Friend0.gameObject, txtNum_Friend0, Profile.Instance.getNewFriendNum());
        setNewFlag(count_Slave0.gameObject, txtNum_Slave0, Profile.Instance.getNewSlaveNum());
        setNewFlag(count_Apply0.gameObject, txtNum_Apply0, Profile.Instance.userFriendRequestData.Count);

    }

    /// <summary>
    /// Handles the search, set-master, delete-master and delete-friend buttons. For the first two,
    /// the typed id goes through Profile.Instance.getOutName before int.Parse.
    /// </summary>
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == this.btnSearch.gameObject)
        {
            if (inputText.text != null)
            {
                int nFriendID = 0;
                try
                {
                    // A parse failure shows the id-error popup and leaves nFriendID at 0, so the
                    // check below skips the search.
                    nFriendID = int.Parse(Profile.Instance.getOutName(inputText.text));
                }
                catch (System.Exception e)
                {
                    UIManager.Open<PopUpUI>();
                    PopUpUI popup = null;
                    popup = UIManager.Get<PopUpUI>();
                    popup.SetPopUI(1,Localization.Get("friendUI_playerIdError"),null,null, null, null);
                }

                if (nFriendID != 0)
                {

                    // Searching for the player's own id shows a notice instead of sending a
                    // request.
                    if (nFriendID == Profile.Instance.user.id)
                        UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("friend_input_myself"), null, null, null, null);
                    else
                        StartCoroutine(RpcFriendInfo(nFriendID));
                }
            }
        }
        else if (gameObj == this.button.gameObject)
        {
            if (inputText1.text != null)
            {
                int masterId = 0;
                try
                {
                    // Unlike the search path, a failed parse here returns at once.
                    masterId = int.Parse(Profile.Instance.getOutName(inputText1.text));
                }
                catch (System.Exception e)
                {
                    UIManager.Open<PopUpUI>();
                    PopUpUI popup = null;
                    popup = UIManager.Get<PopUpUI>();
                    popup.SetPopUI(1, Localization.Get("friendUI_playerIdError"), null, null, null, null);
                    return;
                }
                // A parsed id that is not the player's own starts RpcSetMaster on Main.instance.
                if (masterId == Profile.Instance.user.id)
                    UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("friend_input_myself"), null, null, null, null);
                else
                    Main.instance.StartCoroutine(RpcSetMaster(masterId));
            }
        }
        else if (gameObj == this.btnDel.gameObject)
        {
            Debug.Log(Localization.Get("friend_master_del1"));
            // ChooseDelegate receives the answer and dismisses the master only on yes.
            UIManager.Open<PopUpUI>().SetPopUI(2,Localization.Get("friend_master_del1"),Localization.Get("friend_master_del2"),null, ChooseDelegate, null);
        }
        else if (gameObj == this.btnDelFriend.gameObject)
        {
            // The profile friend list is copied so that the removal and sort below leave it
            // untouched. Entries whose GetFriendId is 1 are dropped before the delete screen
            // opens.
            List<UserFriendData> userFriendList = new List<UserFriendData>(Profile.Instance.userFriendData);
            for (int i = 0; i < userFriendList.Count; i++)
            {
                if (userFriendList[i].GetFriendId() == 1)
                {
                    userFriendList.RemoveAt(i);
                }
            }
            userFriendList.Sort(sortFriendList);
            UIManager.Open<DeleteFriendUI>().SetFriendListData(userFriendList);
        }
    }

    private void ChooseDelegate(GameObject o, bool b)
    {
        if (b)
        {
            StartCoroutine(RpcDelMaster());
        }
    }
    /// <summary>
    /// After the dismiss request completes, setMasterTab2 re-evaluates which my-master widgets
    /// show.
    /// </summary>
    private IEnumerator RpcDelMaster()
    {
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcDismaster().GetRequestEnum());

        setMasterTab2();
    }
    /// <summary>
    /// Waits for the set-master request, then reruns the master sub-tab switch and rebuilds the
    /// whole master page.
    /// </summary>
    private IEnumerator RpcSetMaster(int masterId)
    {
        yield return Main.instance.StartCoroutine(new RpcSetmaster(masterId).GetRequestEnum());
        TabClickHandler(masterTabs, null, false);
        setMasterPage();
    }

    /// <summary>
    /// Two-step lookup: a search by id, then, when a user is found, a friend info request for the
    /// returned id. An empty result shows the not-found notice.
    /// </summary>
    private IEnumerator RpcFriendInfo(int nFriendID)
    {

        RpcSearchfriend rpc = new RpcSearchfriend(nFriendID);
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
        if (rpc.getInfoData.userFriend != null)
            Main.instance.StartCoroutine(new RpcFriendinfo(rpc.getInfoData.userFriend.id).GetRequestEnum());
        else
        {
            PopUpUI.Show(Localization.Get("friend_input_unUse"));
        }


    }


    /// <summary>
    /// content decides which tab bar fired; gameObj and isSelected are not read, which lets
    /// RpcSetMaster call this with null and false.
    /// </summary>
    private void TabClickHandler(UIGroup content, GameObject gameObj, bool isSelected)
    {
        if (content == tabs)
        {
            // Each branch activates exactly one of the three panels and refreshes that panel's
            // data.
            if (tabs.selectIndex == 0)
            {
                meetFriend.gameObject.SetActive(false);
                listFriends.gameObject.SetActive(true);
                master.gameObject.SetActive(false);
                SetFriensListData();
            }
            else if (tabs.selectIndex == 1)
            {
                meetFriend.gameObject.SetActive(true);
                listFriends.gameObject.SetActive(false);
                master.gameObject.SetActive(false);
                SetMeetFriensListData();

                // The player's own id, passed through getOutName, fills the invite text.
                inviteNumLabel.text = string.Format(Localization.Get("friend_meet_myinvitenum"), (Profile.Instance.getOutName(Profile.Instance.user.id.ToString())));
                SetRecommendFriensListData(Profile.Instance.userRecommendFriendData);
            }
            else if (tabs.selectIndex == 2)
            {
                master.gameObject.SetActive(true);
                meetFriend.gameObject.SetActive(false);
                listFriends.gameObject.SetActive(false);
                // Opening the master tab always resets its sub-tabs to the first one.
                masterTabs.SetSelected(0);

            }
        }
        else if (content == masterTabs)
        {
            // Sub-tab 0 shows master1 and sub-tab 2 shows master3. Sub-tab 1 is left to
            // setMasterTab2, which hides its panels for the other indices.
            master1.gameObject.SetActive(content.selectIndex == 0);
            master3.gameObject.SetActive(content.selectIndex == 2);
            setMasterTab2();

            setMasterPage();
        }




    }
    #region override
    /// <summary>
    /// Master award rows claim a share reward; achievement rows claim only while isReward is 0.
    /// </summary>
    protected override void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target)
    {
        base.OnContentClick(panel, go, target);
        if (panel == this.masterAwardList)
        {
            // Taps that land outside a FriendMasterRender2 row, or on a row without ShareInfoData,
            // are ignored.
            if (go.GetComponent<FriendMasterRender2>() == null)
                return;
            ShareInfoData shareData = go.GetComponent<FriendMasterRender2>().data as ShareInfoData;
            if (shareData == null)
                return;
            StartCoroutine(getMasterAward(shareData));
        }
        else if (panel == this.achieveList)
        {
            AchieveRender achieveRender = go.GetComponent<AchieveRender>();
            if (achieveRender == null || achieveRender.itemData == null)
                return;
            if (achieveRender.itemData.isReward == 0)
            {
                StartCoroutine(rewardCoroutine(true, achieveRender.itemData.id));
            }
        }
    }

    private IEnumerator rewardCoroutine(bool isSingle, int param)
    {
        // The local reward state is updated before the request is sent. The same isSingle and
        // param select the ids, which are joined with underscores, so ids 3 and 7 become 3_7.
        AchievementManager.Instance.UpdateReward(isSingle, param);
        string ids = string.Join("_",AchievementManager.Instance.FormatIds(isSingle,param));
        yield return StartCoroutine(new RpcGetachieveaward(ids).GetRequestEnum());
    }

    private IEnumerator getMasterAward(ShareInfoData _shareData)
    {
        RpcGetshare rpc = new RpcGetshare(_shareData.id);
        yield return StartCoroutine(rpc.GetRequestEnum());
        // Only a non-empty item list counts as success: the share id leaves shareIds, the items
        // are granted and a notice shows. The page is refreshed either way.
        if (rpc.getInfoData.userItem.Count > 0)
        {
            Profile.Instance.userMaster.shareIds.Remove(_shareData.id);
            Profile.Instance.getAward(Data.CreateList<UserItemData>(rpc.getInfoData.userItem), false);
            PopUpUI pop = UIManager.Open<PopUpUI>();
            string s = Localization.Get("friend_master_sucRec");
            pop.SetPopUI(1,s,null,null, null, null);
        }
        setMasterPage();
    }
    #endregion

    /// <summary>
    /// Controls the my-master sub-tab (masterTabs index 1). With no master (userId 0 and inuse 0),
    /// master2 shows. With any userId above 0, master22 shows: its detail widgets appear when inuse
    /// is nonzero, and its dismiss label appears when inuse is 0. At any other index, every flag
    /// stays false and both panels are hidden.
    /// </summary>
    private void setMasterTab2()
    {

        bool master2Bool = false;
        bool master22Bool = false;
        bool master23Bool = false;
        if (masterTabs.selectIndex == 1)
        {
            master2Bool = Profile.Instance.userMaster.inuse == 0 && Profile.Instance.userMaster.userId == 0;
            master22Bool = Profile.Instance.userMaster.userId > 0 && Profile.Instance.userMaster.inuse != 0;
            master23Bool = Profile.Instance.userMaster.userId > 0 && Profile.Instance.userMaster.inuse == 0;

        }


        master2.gameObject.SetActive(master2Bool && masterTabs.selectIndex == 1);
        master22.gameObject.SetActive(Profile.Instance.userMaster.userId > 0 && masterTabs.selectIndex == 1);
        // Children are only toggled while master22 is visible, so they keep their previous state
        // while it is hidden.
        if (master22.gameObject.activeSelf && masterTabs.selectIndex == 1)
        {

            masterNameLabel.gameObject.SetActive(master22Bool);
            vip.gameObject.SetActive(master22Bool);
            levelMaster.gameObject.SetActive(master22Bool);
            friendIcon.gameObject.SetActive(master22Bool);
            btnDel.gameObject.SetActive(master22Bool);
            masterDismissLabel.gameObject.SetActive(master23Bool);
        }


    }
    /// <summary>
    /// Fills the my-master card; nothing is written when the player has no master.
    /// </summary>
    private void setMyMaster()
    {

        if (Profile.Instance.userMaster.userId > 0)
        {
            masterNameLabel.text = Profile.Instance.userMaster.userName;
            masterVipLabel.text = Profile.Instance.userMaster.vipLevel.ToString();

            Profile.SetVipLevelInfo(bkg, Profile.Instance.userMaster.GetVip());
            Profile.SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, Profile.Instance.userMaster.godshipLevel);

            friendIcon.data = Profile.Instance.userMaster;
        }
    }
    /// <summary>
    /// Rebuilds every master sub-tab: achievements, invite texts, slave list, my-master visibility,
    /// claimable share rewards, the my-master card and the send list.
    /// </summary>
    public void setMasterPage()
    {
        setMasterAchieve();
        inviteNumLabel1.text = string.Format(Localization.Get("friendUI_master_label2"), (Profile.Instance.getOutName(Profile.Instance.user.id.ToString())));
        inviteLabel.text = string.Format(Localization.Get("friendUI_invite_label"), (Profile.Instance.getOutName(Profile.Instance.user.id.ToString())));
        bool hasMy = Profile.Instance.userSlave.Count > 0;    //是否有徒弟

        // Sorts the profile's own slave list, so the new order remains in
        // Profile.Instance.userSlave.
        Profile.Instance.userSlave.Sort(sortSlave);
        masterList1.setData(Profile.Instance.userSlave);
        // With slaves, the list, its scroll bar and the invite label show. Without slaves, the
        // empty label and the invite-number text show instead.
        inviteLabel.gameObject.SetActive(hasMy);
        masterList1.gameObject.SetActive(hasMy);
        masterScrollBar1.gameObject.SetActive(hasMy);
        emptyLabel.gameObject.SetActive(!hasMy);
        inviteNumLabel1.gameObject.SetActive(!hasMy);

        setMasterTab2();
        List<int> sendIds = Profile.Instance.userMaster.shareIds;
        List<ShareInfoData> ltShares = new List<ShareInfoData>();
        if (sendIds.Count > 0)
        {
            for (int i = 0; i < sendIds.Count; i++)
            {
                // Each pending share id is looked up in the static share table to build the
                // claimable award list.
                ShareInfoData shareData = StaticData.Instance.ShareInfoDictionary[sendIds[i]];
                ltShares.Add(shareData);
            }
        }
        masterAwardList.setData(ltShares);
        setMyMaster();

        setMasterSendPage();
    }

    /// <summary>
    /// Orders slaves by totalRecharge, highest first, then by vipLevel, highest first; full ties
    /// return 0.
    /// </summary>
    private int sortSlave(UserSlaveData slave1, UserSlaveData slave2)
    {
        if (slave2.totalRecharge != slave1.totalRecharge)
        {
            return slave2.totalRecharge.CompareTo(slave1.totalRecharge);
        }
        else
        {

            if (slave2.vipLevel != slave1.vipLevel)
            {
                return slave2.vipLevel.CompareTo(slave1.vipLevel);
            }
            else
            {
                return 0;
                
            }

        }
    }

    public void setMasterSendPage()
    {

        List<ShareInfoData> list = StaticData.Instance.getMasterShares();
        // The list returned by getMasterShares is sorted in place.
        list.Sort(sortRule);

        masterSendList.setData(list);
    }
    /// <summary>
    /// Three keys: unsent shares first, then shares where the raw totalRecharge is strictly above
    /// recharge, then recharge ascending. Example: with totalRecharge 100, unsent shares at 50 and
    /// 200 sort 50 then 200, and any share in hasSendIds follows both.
    /// </summary>
    private int sortRule(ShareInfoData data1, ShareInfoData data2)
    {
        int a = (Profile.Instance.userMaster.hasSendIds.IndexOf(data1.id)) >= 0 ? 1 : 0;     //已领为1
        int b = (Profile.Instance.userMaster.totalRecharge > data1.recharge) ? 0 : 1;         //可领的0

        int c = (Profile.Instance.userMaster.hasSendIds.IndexOf(data2.id)) >= 0 ? 1 : 0;     //已领为1
        int d = (Profile.Instance.userMaster.totalRecharge > data2.recharge) ? 0 : 1;         //可领的0
        if (a != c)
        {
            return a.CompareTo(c);
        }
        else if (b != d)
        {
            return b.CompareTo(d);
        }
        else
        {
            return data1.recharge.CompareTo(data2.recharge);
        }
    }


    /// <summary>
    /// Builds the gift preview for players without a master. Existing children are removed first,
    /// so reopening the screen does not duplicate items.
    /// </summary>
    public void setMasterGift()
    {

        if (Profile.Instance.userMaster.userId > 0)
        {
            return;
        }
        List<ChestInfoData> awards = AchievementManager.Instance.getMasterGift();
        //remove all children when reopen ui;
        Util.RemoveAllChild(masterGift);
        int length = awards.Count;
        for (int i = 0; i < length; i++)
        {
            UserItemData item = new UserItemData();
            item.itemType = awards[i].itemType;
            item.itemNum = awards[i].itemNum;
            item.itemId = awards[i].itemId;

            GameObject itemRander = GameObject.Instantiate(Assets.Load("Assets/Resources/Prefabs/Gui/Common/ItemInfoName.prefab")) as GameObject;
            itemRander.AddComponent<ItemRender>();
            ItemRender render = itemRander.GetComponent<ItemRender>();
            render.data = item;

            Util.AddChild(masterGift, itemRander.transform);

            int offset = 95;
            // Items sit 95 units apart, centred on the parent. With 3 items, x is -95, 0 and 95;
            // with 4, it is -142.5, -47.5, 47.5 and 142.5.
            itemRander.transform.localPosition = new Vector3(offset * i - offset * ((length - 1) / (float)2), 0, 0);

            TipsHandler tipHandler = itemRander.GetComponent<TipsHandler>();

            // A tip handler and a collider sized to the item's widget bounds are added only when
            // the prefab has no TipsHandler.
            if (tipHandler == null)
            {
                tipHandler = itemRander.AddComponent<TipsHandler>();

                BoxCollider box = itemRander.AddComponent<BoxCollider>();
                Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(itemRander.transform, true);
                box.size = bounds.size;

            }

            tipHandler.SetTypeBaseOnUserItem(awards[i].GetAward());
            render.alwaysShowNum = false;
        }

    }

    public void setMasterAchieve()
    {
        // Master achievement new-flags are cleared each time this runs, before the list is filled.
        AchievementManager.Instance.ClearNewFlag(AchieveType.Master);
        List<AchievementInfoData> awards = AchievementManager.Instance.getMasterAchieves();
        achieveList.setData(awards);
    }

    //“我的好友”列表刷新用的数据
    public void SetFriensListData()
    {
        // Shows the current friend count against UserFriendDataBase.MAX_NUM.
        allFriendLabel.text = string.Format(Localization.Get("friend_curNum"), Profile.Instance.userFriendData.Count, UserFriendDataBase.MAX_NUM);

        if (Profile.Instance.userFriendData != null && Profile.Instance.userFriendData.Count > 0)
        {
            List<UserFriendData> arrList = new List<UserFriendData>(Profile.Instance.userFriendData);	//新的列表，复制成员排序，不影响原来的数据，
            arrList.Sort(sortFriendList);
            friendsList.setData(arrList);
            // When the delete screen is open, its list is refreshed too, without the entries whose
            // GetFriendId is 1.
            if (DeleteFriendUI.instance)
            {
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].GetFriendId() == 1)
                    {
                        arrList.RemoveAt(i);
                    }
                }
                DeleteFriendUI.instance.SetFriendListData(arrList);
            }
            
            labelEmpty.gameObject.SetActive(false);
            friendsList.gameObject.SetActive(true);
            scrollBar.gameObject.SetActive(true);
        }
        else
        {
            labelEmpty.gameObject.SetActive(true);
            friendsList.gameObject.SetActive(false);
            scrollBar.gameObject.SetActive(false);
        }
        setNewCount();
    }

    //成员排序
    private int sortFriendList(UserFriendData friend1, UserFriendData friend2)
    {
        // Each value is the time left in the new-friendship window. It stays positive until
        // FRIENDSHIP_INTERVAL has passed since friendShipTime, then becomes zero or negative.
        int isNewFriend1 = UserFriendDataBase.FRIENDSHIP_INTERVAL + friend1.friendShipTime - TimeUtil.GetNowInt();
        int isNewFriend2 = UserFriendDataBase.FRIENDSHIP_INTERVAL + friend2.friendShipTime - TimeUtil.GetNowInt();

        // A friend still inside the window goes after one whose window is over.
        if ((isNewFriend1 > 0) && (isNewFriend2 < 0))
        {
            return 1;
        }
        else if ((isNewFriend1 < 0) && (isNewFriend2 > 0))
        {
            return -1;
        }
        else if (isNewFriend1 == isNewFriend2 || (isNewFriend1 <= 0 && isNewFriend2 <= 0))
        {
            // When both windows are over, or the values tie, friends are ordered by godshipLevel,
            // then vipLevel, then id, each highest first.
            if (friend1.godshipLevel != friend2.godshipLevel)
            {
                return -friend1.godshipLevel.CompareTo(friend2.godshipLevel);
            }

            if (friend1.vipLevel != friend2.vipLevel)
            {
                return -friend1.vipLevel.CompareTo(friend2.vipLevel);
            }

            return -friend1.id.CompareTo(friend2.id);
        }
        else
        {
            // When both are still inside the window, the one with less time left comes first, so
            // 100 sorts before 500.
            return isNewFriend1.CompareTo(isNewFriend2);
        }
    }

    //“遇见伙伴”申请玩家列表刷新用的数据
    public void SetMeetFriensListData()
    {
        //排序规则：按照等级【从高到底】、【再按照VIP等级其高到低】排序
        List<UserFriendRequestData> arrList1 = new List<UserFriendRequestData>(Profile.Instance.userFriendRequestData);

        //化简“遇见伙伴”列表，移除“我的好友”列表中已经拥有的申请玩家数据；
        foreach (UserFriendData item1 in Profile.Instance.userFriendData)
        {
            // Requests from players already in the friend list are removed from the copy.
            for (int i = 0; i < arrList1.Count; i++)
            {
                UserFriendRequestData item2 = arrList1[i];
                if (item1.id == item2.id)
                {
                    arrList1.Remove(item2);
                }
            }
        }
        arrList1.Sort(sortFriendFunc1);

        meetFriendsList.setData(arrList1);

        // The empty notice shows only when no requests remain.
        meetEmpty.gameObject.SetActive((arrList1.Count == 0));


        // Shows the remaining request count against UserFriendRequestDataBase.MAX_NUM.
        waitForLabel.text = string.Format(Localization.Get("friendUI_waitFor"), arrList1.Count.ToString(), UserFriendRequestDataBase.MAX_NUM.ToString());
        setNewCount();
    }
    /// <summary>
    /// Sorts by level, highest first, then by VIP, highest first, by negating an ascending
    /// comparison. Levels 30 and 25 give 1, negated to -1, so the level 30 player comes first.
    /// </summary>
    private int sortFriendFunc1(UserFriendRequestData t1, UserFriendRequestData t2)
    {
        int index = t1.GetLevel().CompareTo(t2.GetLevel());
        if (index == 0)
        {
            index = t1.GetVip().CompareTo(t2.GetVip());
        }
        return -index;
    }

    //“推荐好友”申请玩家列表刷新用的数据
    public void SetRecommendFriensListData(List<UserFriendRequestData> ltData)
    {
        //排序规则：按照等级【从高到底】、【再按照VIP等级其高到低】排序
        ltData.Sort(sortFriendFunc1);
        // ltData was sorted in place above, so the caller's list keeps the new order.
        recommendFriendsList.setData(ltData);
    }
}
