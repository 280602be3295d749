/*
 * Backs one card in the daily activity list. Initialite finds the card's labels, textures, button
 * and reward icons by child path under this transform. The owning panel then fills the text and
 * calls SetLock, SetCount and SetAwardTexture. SetLock and SetCount share isLock, so a locked card
 * never shows its entry counter, whichever of the two is called last.
 */
using UnityEngine;

public class ActivityUI : UITemplate
{
    public UILabel ActiveName;           //名字栏名称
    public UILabel ActiveDescription;    //活动介绍
    public UILabel Score;                //个人积分
    public UILabel RankTitle;            //排名
    public UILabel RankValue;            //排名数值
    public UILabel RankPerent;            //前百分比值
    public UILabel BtnLabel;             //挑战按钮文本

    public UILabel TargetName;           //全服BOSS名字或者血战对手名字

    public UITexture ActiveImage;        //活动展示图
    public UIZoomButton BtnChallenge;    //挑战按钮
    public UIEventListener btnCloseListener;

    public ItemRender itemRender;              //奖励角标
    public ItemRender itemRender2;             //奖励角标2
    public UISprite lockSp;                    //未开启标记
    public Transform count;                    //可进门次数
    public UILabel countLabel;
	
    public bool isLock;						//是否未开启

    protected override void Initialite()
    {
        base.Initialite();
        ActiveName = ObjectUtil.Find<UILabel>("ActiveName", transform);
        ActiveDescription = ObjectUtil.Find<UILabel>("ActiveDescription", transform);
        Score = ObjectUtil.Find<UILabel>("Score", transform);
        RankTitle = ObjectUtil.Find<UILabel>("Rank/Title", transform);
        RankValue = ObjectUtil.Find<UILabel>("Rank/RankValue", transform);
        RankPerent = ObjectUtil.Find<UILabel>("Rank/RankPerent", transform);
        BtnLabel = ObjectUtil.Find<UILabel>("BtnChallenge/Label", transform);
        TargetName = ObjectUtil.Find<UILabel>("TargetName", transform);

        ActiveImage = ObjectUtil.Find<UITexture>("ActiveImage", transform);
        BtnChallenge = ObjectUtil.Find<UIZoomButton>("BtnChallenge", transform);
        // The listener is attached to the challenge button, not a close button. The owning panel
        // assigns its onClick handler.
        btnCloseListener = UIEventListener.Get(BtnChallenge.gameObject);
        lockSp = ObjectUtil.Find<UISprite>("LockSp", transform);

        itemRender = ObjectUtil.Find<ItemRender>("ItemRoot/ItemInfo", transform);
        itemRender2 = ObjectUtil.Find<ItemRender>("ItemRoot/ItemInfo2", transform);
        count = ObjectUtil.Find<Transform>("Count", transform);
        countLabel = ObjectUtil.Find<UILabel>("Count/CountLabel", transform);
    }

    /// <summary>
    /// The count text is written even when the counter is hidden. The counter shows only for a
    /// positive value on an unlocked card, so 0, a negative value or a locked card hides it.
    /// </summary>
    public void SetCount(int v)
    {
        countLabel.text = v.ToString();
        count.gameObject.SetActive(v > 0 && !isLock);
    }

    /// <summary>
    /// icon2 defaults to null, so a card with one reward passes only icon1 and itemRender2 receives
    /// null.
    /// </summary>
    public void SetAwardTexture(string icon1, string icon2 = null)
    {
        if (itemRender != null)
            itemRender.SetPicture(icon1);
        if (itemRender2 != null)
            itemRender2.SetPicture(icon2);
    }

    /// <summary>
    /// A locked card shows the lock sprite and loses the button's zoom animation. Unlocking does
    /// not show the counter again; a later SetCount call is needed for that.
    /// </summary>
    public void SetLock(bool v)
    {
		isLock = v;
        lockSp.gameObject.SetActive(v);
        BtnChallenge.enabledAnim = !v;
        if (v)
            count.gameObject.SetActive(false);
    }
}
