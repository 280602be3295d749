/*
 * Renders one scrolling treasure announcement cell. When given an AnnounData, OnDataChange builds
 * the awarded item and formats the localized message. It then sets the friend label and the VIP
 * badge, in that order. getLength tells TreasureAnnounceManager how wide the cell is, so it knows
 * when the cell has left the screen.
 */
using UnityEngine;

public class TreasureFlyRender : UITemplate
{
    /// <summary>
    /// 展示的内容
    /// </summary>

    public UILabel content1;
    public Transform annTrans;
    public Transform vipContents;
    public Transform contents;
    public Transform vip;
    public UILabel friendLabel;
    public UISprite vipBkg;

    bool isFriend = false;
    bool isVip = false;
    AnnounData annData;

    public Vector3 defaultVipContentsPosition;
    public Vector3 defaultContentsPosition;
    public Vector3 defaultVipPosition;

    protected override void Initialite()
    {
        base.Initialite();
    }

    void SetContent1(string username, UserItemData data)
    {
        content1.text = string.Format(Localization.Get("Treasure_Announce"), username, TreasureUI.FormatAwardNameVer1(data, false));
    }

    void SetIsFriend()
    {
        // Non-friends get no label, and the VIP block moves into the label's place so no gap is
        // left.
        isFriend = Profile.Instance.CheckIsFriend(annData.userId);

        if (!isFriend)
        {
            friendLabel.enabled = false;
            vipContents.transform.localPosition = friendLabel.transform.localPosition;
        }
        else
        {
            friendLabel.enabled = true;
            vipContents.transform.localPosition = defaultVipContentsPosition;
        }
        
    }

    void SetVip()
    {
        // A negative VIP level is clamped to 0 in the AnnounData object itself; -1 becomes level
        // 0, giving sprite GOD_VIP_0_64.
        if (annData.vipLevel < 0)
        {
            annData.vipLevel = 0;
        }
        int vipLevel = annData.vipLevel;
        vip.gameObject.SetActive(true);
        contents.localPosition = defaultContentsPosition;
        vipBkg.spriteName = "GOD_VIP_" + vipLevel.ToString() + "_64";
    }

    public int getLength()
    {
        // The width is fixed at 350 whatever the text length.
        return (350);
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        // Data of any other type leaves the cell unchanged apart from the base handling.
        if (data is AnnounData)
        {
            annData = data as AnnounData;
            UserItemData itemData = UserItemData.CreateFrom(annData.itemType, annData.itemId,annData.itemNum);
            SetContent1(annData.userName, itemData);
            SetIsFriend();
            SetVip();
        }
    }

}
