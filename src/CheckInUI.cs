/*
 * Sign-in calendar window. It keeps a static instance that the rows reach after a claim, and on
 * updateData it rebuilds a 30-day page of SigninInfoData around the profile's signId. Each entry's
 * state comes from comparing its id with signId and, for the current day, from signFlag: 0 means
 * nothing taken, 1 means the normal reward taken, 2 means the VIP double taken.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class CheckInUI : BaseCheckIn
{
    public static CheckInUI instance;

    protected override void Initialite()
    {
        base.Initialite();
        // instance is set here and cleared in Terminate; CheckInRender calls it to refresh the
        // list after a claim.
        instance = this;
        itemList.needConstrainToNextCell = true;
    }

    public void updateData()
    {
        Profile.Instance.user.RefreshLastLoginTime();
        title.text = Localization.Get("CheckInUI_title");
        RefreshListItemInfo();
        // Removing the handler before adding it keeps a single subscription, however often
        // updateData runs.
        itemList.onContentClick -= OnContentClick;
        itemList.onContentClick += OnContentClick;
    }
    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
        itemList.onContentClick -= OnContentClick;
    }
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == helpBtn.gameObject)
        {
            UIManager.Open<AdventureHelpWindow>();
            UIManager.Get<AdventureHelpWindow>().Init(helpBtn.collider, Localization.Get("CheckInUI_help"), 480, 270, 450);
            return;
        }
    }

    /// <summary>
    /// 刷新列表中每一个签到项的状态
    /// </summary>
    private void RefreshListItemInfo()
    {

        // Once signId passes the number of configured days, the list is left as it was.
        if (Profile.Instance.user.signId > StaticData.Instance.SignInfoDictionary.Count)
        {
            return;
        }
        List<SigninInfoData> arrSignInfo = new List<SigninInfoData>();

        // The page is the block of 30 ids that holds signId. For signId 45, (44/30)*30+1 = 31, so
        // the page covers ids 31 to 60; ids missing from the dictionary are skipped.
        for (int i = (Profile.Instance.user.signId - 1) / 30 * 30 + 1; i < (Profile.Instance.user.signId - 1) / 30 * 30 + 31; i++)
        {
            SigninInfoData tData = null;
            if (StaticData.Instance.SignInfoDictionary.TryGetValue(i, out tData) && tData != null)
            {
                if (Profile.Instance.user.signId > i)               //比目前记录的签到位置小的绝对都是领取过的
                {
                    tData.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                }
                else if (Profile.Instance.user.signId == i)
                {
                    switch (Profile.Instance.user.signFlag)
                    {
                        case 0://完全没有领取过
                            {
                                tData.state = SIGNAWARDITEMSTATE.STATE_CANRECEIEVE;
                            }
                            break;
                        case 1://已经领取过普通奖励,当有VIP双倍时可以进行再一次的领取
                            {
                                if (tData.vipLevel == 0)
                                    tData.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                                else
                                    tData.state = SIGNAWARDITEMSTATE.STATE_ONCE;
                            }
                            break;
                        case 2://具有VIP奖励并且已经领取了VIP奖励,今天已经没有领取的机会了
                            {
                                tData.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                            }
                            break;
                        // Any other signFlag value is treated as fully claimed.
                        default:
                            {
                                tData.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                            }
                            break;
                    }
                }
                else
                {
                    tData.state = SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE;
                }

                if (Profile.Instance.user.signId == i - 1)
                {
                    tData.next = true;    //CanNotReceive下一个记录给予标记
                }

                // last is the block's 30th id, for example 60 when signId is 45.
                if (i == (Profile.Instance.user.signId - 1) / 30 * 30 + 30)
                {
                    tData.last = true;    //标记上最后一个
                }
                // day is the position within the block, from 1 to 30; id 45 gives 45 - 30*1 = 15.
                tData.day = i - 30 * ((i - 1) / 30);
                arrSignInfo.Add(tData);
            }
        }
        if (arrSignInfo.Count > 0)
        {
            itemList.setData(arrSignInfo, true);
            int index = (Profile.Instance.user.signId - 1) % 30;
            // The selection goes two rows past the current day unless that runs off the page. For
            // signId 45, index is 14 and the selection is 16; for signId 29, index is 28, and
            // since 30 > 29 the selection stays at 28.
            int selectedIndex = index + 2 > 29 ? index : index + 2;
            itemList.setSelected(new int[] { selectedIndex });
        }
    }

}
