/*
 * Claims one or more mails, passed as a comma-separated id string, and applies the reply to the
 * local profile. When the server lists received ids, each matching mail is removed locally, and
 * the code notes whether any held a chest award or was a friendship mail whose sender's interval
 * has elapsed. With no received ids, it works out whether the hero, equipment or skill bag would
 * overflow, then either reports that nothing was taken or starts the bag-limit check. Items are
 * granted only when no bag overflowed; the base handler, error check, mail counters and UI
 * refreshes follow.
 */
using System.Collections.Generic;

public class RpcReceivemail : RpcReceivemailBase
{
	public delegate void BagLimitCallBack(UnityEngine.GameObject go ,bool confirm, bool expanded);
	public BagLimitCallBack OnChoose;

    /// <summary>
    /// Stays -1 unless a bag would overflow; then 1, 2 or 3 names the hero, equipment or skill bag,
    /// and any value other than -1 blocks the item grant below.
    /// </summary>
    private int fullItemType = -1;

	public RpcReceivemail(string ids) :
		base(ids)
	{
        UnityEngine.Debug.Log(ids + "mail");
    }

	public override void resultHandler()
	{
        if (getInfoData.ret == 0)
        {
            bool isChest = false;
            bool isFriendShip = false;
            string ids = getInfoData.received;
            if (!string.IsNullOrEmpty(ids))
            {
                // Ids are parsed with int.Parse, so a non-numeric entry throws; ids with no local
                // mail are skipped.
                string[] mailIds = ids.Split(',');
                if (mailIds.Length > 0)
                {
                    for (int i = 0; i < mailIds.Length; i++)
                    {
                        UserMailData userMail = Profile.Instance.getMailById(int.Parse(mailIds[i]));
                        if (userMail != null)
                        {
                            // One chest mail is enough to switch the whole batch to the list-based
                            // award path below.
                            if (userMail.getAward().itemType == UserItemDataBase.CATEGORY_CHEST)
                            {
                                isChest = true;
                            }
                            if (userMail.isFriendShip())
                            {
                                List<UserFriendData> friends = Profile.Instance.userFriendData;
                                foreach (UserFriendData friend in friends)
                                {
                                    // True once the friendship interval has passed since the
                                    // friend's last friendship time; e.g. interval 3600,
                                    // friendShipTime 1000 and now 5000 give 3600+1000-5000 = -400,
                                    // which is below zero.
                                    if (friend.GetFriendId() == userMail.senderId && UserFriendDataBase.FRIENDSHIP_INTERVAL + friend.friendShipTime - TimeUtil.GetNowInt() < 0)
                                    {
                                        isFriendShip = true;
                                        break;
                                    }
                                }
                            }
                            Profile.Instance.userMail.Remove(userMail);
                        }
                    }
                }
            }
            else
            {
                // With nothing received, the ids that were sent are checked again to find which
                // bag blocked the claim.
                string[] mailIds = sendData.ids.Split(',');

                for (int i = 0; i < mailIds.Length; i++)
                {
                    UserMailData userMail = Profile.Instance.getMailById(int.Parse(mailIds[i]));
                    if (userMail.getAward().itemType == 1)
                    {
                        // Overflow means the award count plus the current bag size exceeds the
                        // limit; e.g. 3 heroes added to 48 owned with a limit of 50 gives 51 > 50,
                        // so fullItemType becomes 1 and the scan stops.
                        if (userMail.getAward().itemNum + Profile.Instance.userHero.Count > Profile.Instance.user.heroLimit)
                        {
                            fullItemType = 1;
                            break;
                        }
                    }
                    else if (userMail.getAward().itemType == 2)
                    {
                        if (userMail.getAward().itemNum + Profile.Instance.userEquip.Count > Profile.Instance.user.equipLimit)
                        {
                            fullItemType = 2;
                            break;
                        }
                    }
                    else if (userMail.getAward().itemType == 3)
                    {
                        if (userMail.getAward().itemNum + Profile.Instance.userSkill.Count > Profile.Instance.user.skillLimit)
                        {
                            fullItemType = 3;
                            break;
                        }

                    }

                }
                // When no bag is found full, a mail_over popup is shown instead of the bag-limit
                // check.
                if (fullItemType == -1)
                {
                    UIManager.Open<PopUpUI>().SetPopUI(1, Localization.Get("mail_over"),null,null,null);
                }
                else
                {
                    // The three flags tell CheckBagLimit which bag to offer for expansion, with
                    // ExpandBagCallBack as its callback.
                    Main.instance.StartCoroutine(Profile.Instance.CheckBagLimit(fullItemType == 1, fullItemType == 2, fullItemType == 3, ExpandBagCallBack));
                }
            }
            if (getInfoData.userItem.Count > 0 && fullItemType == -1)
            {
                AudioManager.instance.PlayClip("ui/award");
                if (!isChest)
                {
                    // Non-chest awards are granted one by one, then a tip is shown unless the hero
                    // display window opened; friendship mails get their own tip text.
                    foreach (UserItemDataBase tempReward in getInfoData.userItem)
                    {
                        Profile.Instance.getAward(tempReward.itemType, tempReward.itemId, tempReward.itemNum);
                    }
                    HeroShowerUI.TryShow(false);
                    if (HeroShowerUI.instance == null)
                    {
                        if (!isFriendShip)
                        {
                            AwardTipsManager.instance.showTips(Localization.Get("mail_taken"));
                        }
                        else
                        {
                            AwardTipsManager.instance.showTips(Localization.Get("mail_takenFriendShip"));
                        }
                    }
                }
                else
                {
                    // Chest awards are rebuilt as UserItemData and granted as one list, with the
                    // second argument set to true.
                    List<UserItemData> tempReward = new List<UserItemData>();
                    foreach (UserItemDataBase userItem in getInfoData.userItem)
                    {
                        tempReward.Add(UserItemData.CreateFrom(userItem.itemType, userItem.itemId, userItem.itemNum));
                    }
                    Profile.Instance.getAward(tempReward, true);
                }
            }
        }

        // On success, local state is already updated before the base handler runs; on an error
        // reply, only the base handler and the error check act.
        base.resultHandler();
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
		
		// The counts are recomputed from the remaining mail lists, so they reflect the removals
		// above.
		Profile.Instance.allMailNum = Profile.Instance.getMailList(Profile.MailType.mail).Count;
		Profile.Instance.allMailFSNum = Profile.Instance.getMailList(Profile.MailType.friendShip).Count;

		if(MailUI.instance){
			MailUI.instance.refresh();
		}

		if(MainUI.instance){
			MainUI.instance.RefreshUserValues();
			MainUI.instance.SetNewItemInfo();
		}
	}

    private void ExpandBagCallBack(UnityEngine.GameObject go , bool confirm)
    {
        if (confirm)
        {
        }
    }
}
