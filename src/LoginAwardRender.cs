using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of LoginAwardUI's list for one day of the continuous-login event (data 1 to 7): the day's
/// awards in Awards/ItemInfo0 to ItemInfo4 with their names in Labels/Label0 to Label4, the day
/// and its state as LoginAwardUI works it out. Tapping a day that can be claimed sends
/// RpcGetcontinueaward; on success the awards are granted and the day is added to continueGet.
/// </summary>
public class LoginAwardRender : UITemplate
{
    private const int maxAwards = 5;

    public ItemRender[] items = new ItemRender[maxAwards];
    public UILabel[] names = new UILabel[maxAwards];
    public UILabel day;
    public UILabel status;

    protected override void Initialite()
    {
        base.Initialite();
        for (int i = 0; i < maxAwards; i++)
        {
            items[i] = ObjectUtil.Find<ItemRender>("LoginAwardRender/Awards/ItemInfo" + i, transform);
            names[i] = ObjectUtil.Find<UILabel>("LoginAwardRender/Labels/Label" + i, transform);
        }
        day = ObjectUtil.Find<UILabel>("LoginAwardRender/Day", transform);
        status = ObjectUtil.Find<UILabel>("LoginAwardRender/Status", transform);
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        int index = (int)data;
        List<UserItemData> awards = LoginAwardUI.instance.GetAwardList(index);
        for (int i = 0; i < maxAwards; i++)
        {
            items[i].gameObject.SetActive(i < awards.Count);
            names[i].gameObject.SetActive(i < awards.Count);
            if (i < awards.Count)
            {
                items[i].data = awards[i];
                names[i].text = awards[i].GetName();
            }
        }
        day.text = string.Format(Localization.Get("LoginAward_day"), index);
        LoginAwardUI.awardStatus awardStatus = LoginAwardUI.instance.GetAwardStatus(index);
        // A later day tells how many more days of login it waits for.
        status.text = string.Format(Localization.Get("LoginAward_" + awardStatus), LoginAwardUI.instance.GetAwardLeft(index));
    }

    private void OnClick()
    {
        if (data != null && LoginAwardUI.instance.GetAwardStatus((int)data) == LoginAwardUI.awardStatus.AwardReceiving)
        {
            Main.instance.StartCoroutine(GetAward((int)data));
        }
    }

    private IEnumerator GetAward(int index)
    {
        List<UserItemData> awards = LoginAwardUI.instance.GetAwardList(index);
        RpcGetcontinueaward rpc = new RpcGetcontinueaward(index);
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
        if (rpc.getInfoData == null || rpc.getInfoData.ret != 0)
        {
            yield break;
        }
        Profile.Instance.user.continueGet = string.IsNullOrEmpty(Profile.Instance.user.continueGet) ? index.ToString() : Profile.Instance.user.continueGet + "," + index;
        Profile.Instance.getAward(awards, true);
        LoginAwardUI.instance.refreshStatus();
        LoginAwardUI.instance.list.updateScrollListItems();
    }
}
