/*
 * Renders one row of a friend deletion list and keeps DeleteFriendUI.instance.ltDelFriendsID in
 * step with the row's checkbox. OnDataChange fills the icon, VIP, level and name from a
 * UserFriendData. It sets the checkbox from whether the friend's id is already in the shared list,
 * so a redrawn row keeps its selection. Checking adds the id once and unchecking removes it; the
 * handler is attached in Initialite and detached in Terminate.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelFriendRender : UITemplate
{
    public UITexture icon;
    public UILabel nameLabel;
    public int nFriendID;
    public UISprite levelBkg;
    public UISprite levelTag0;
    public UISprite levelTag1;
    public UISprite levelTag2;
    public UISprite vipBkg;
    
    public UISprite checkBoxOpen;
    private UICheckBoxExt checkBoxOpenExt;
    protected override void Initialite()
    {
        base.Initialite();
        icon = ObjectUtil.Find("FriendIcon/Icon", transform).GetComponent<UITexture>();
        nameLabel = ObjectUtil.Find("NameLabel", transform).GetComponent<UILabel>();
        vipBkg = ObjectUtil.Find("Vip/Bkg", transform).GetComponent<UISprite>();

        levelBkg = ObjectUtil.Find<UISprite>("Level/LevelBkg", transform);
        levelTag0 = ObjectUtil.Find<UISprite>("Level/levelTag0", transform);
        levelTag1 = ObjectUtil.Find<UISprite>("Level/levelTag1", transform);
        levelTag2 = ObjectUtil.Find<UISprite>("Level/levelTag2", transform);
        
        checkBoxOpen = ObjectUtil.Find<UISprite>("CheckBoxOpen", transform);
        // The checkbox state event is the only link from this row to the shared list.
        checkBoxOpenExt = checkBoxOpen.gameObject.transform.GetComponent<UICheckBoxExt>();
        checkBoxOpenExt.onStateChange += CheckBoxChangeEvent;
    }

    protected override void OnDataChange(object objData)
    {
        base.OnDataChange(data);
        UserFriendData d = objData as UserFriendData;
        // The icon is replaced only when the hero id exists in the static data. Otherwise the
        // earlier texture stays, which may belong to an earlier friend when the row is reused.
        if (StaticData.Instance.HeroInfoDataDictionary.ContainsKey(d.heroId))
            icon.mainTexture = Util.GetIconTexture(StaticData.Instance.HeroInfoDataDictionary[d.heroId].GetIcon(), false);
        Profile.SetVipLevelInfo(vipBkg, d.vipLevel);
        Profile.SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, d.godshipLevel);
        nameLabel.text = d.name;
        // nFriendID is set before isChecked, so any handler run by that assignment acts on this
        // friend's id.
        nFriendID = d.id;
        checkBoxOpenExt.isChecked = DeleteFriendUI.instance.ltDelFriendsID.Contains(nFriendID) ? true : false;
    }

    private void CheckBoxChangeEvent(UICheckBoxExt _checkBox, bool state)
    {
        // Events from other checkboxes are ignored.
        if (checkBoxOpenExt == _checkBox)
        {
            if (state)
            {
                // The Contains checks keep the list free of duplicates, so repeated events change
                // nothing.
                if (!DeleteFriendUI.instance.ltDelFriendsID.Contains(nFriendID))
                {
                    DeleteFriendUI.instance.ltDelFriendsID.Add(nFriendID);
                }
            }
            else
            {
                if (DeleteFriendUI.instance.ltDelFriendsID.Contains(nFriendID))
                {
                    DeleteFriendUI.instance.ltDelFriendsID.Remove(nFriendID);
                }
            }
        }
    }

    protected override void Terminate()
    {
        base.Terminate();
        // Detaching the handler stops callbacks from reaching a terminated row.
        checkBoxOpenExt.onStateChange -= CheckBoxChangeEvent;
    }
}
