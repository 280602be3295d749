/*
 * Shows one mail popup: a description label and an attachment block that appears only when the
 * mail carries awards. The child widgets are found by path once in Initialite. On each data change
 * the attachment block is moved to sit below the description's current height.
 */
using System.Collections.Generic;
using UnityEngine;
public class MailPopData
{
    public string desTxt;
    public List<UserItemData> ltAwards = new List<UserItemData>();
}
public class MailPopRender : UITemplate
{
    public List<IAward> curAwards;
    public UIGroup awards;
    public ItemRender itemInfo1;
    public ItemRender itemInfo2;
    public ItemRender itemInfo5;
    public ItemRender itemInfo3;
    public ItemRender itemInfo4;
    public GameObject accessory;
    public UILabel desTxt;
    public UISprite accessoryBG;
    protected override void Initialite()
    {
        base.Initialite();
        this.awards = ObjectUtil.Find<UIGroup>("accessory/Awards", this.transform);
        this.itemInfo1 = ObjectUtil.Find<ItemRender>("accessory/Awards/ItemInfo1", this.transform);
        this.itemInfo2 = ObjectUtil.Find<ItemRender>("accessory/Awards/ItemInfo2", this.transform);
        this.itemInfo5 = ObjectUtil.Find<ItemRender>("accessory/Awards/ItemInfo5", this.transform);
        this.itemInfo3 = ObjectUtil.Find<ItemRender>("accessory/Awards/ItemInfo3", this.transform);
        this.itemInfo4 = ObjectUtil.Find<ItemRender>("accessory/Awards/ItemInfo4", this.transform);
        this.accessory = ObjectUtil.Find<Transform>("accessory", this.transform).gameObject;
        this.accessoryBG = ObjectUtil.Find<UISprite>("accessory/accessoryBG", this.transform);
        this.desTxt = ObjectUtil.Find<UILabel>("desTxt", this.transform);
    }
    protected override void OnDataChange(object objData)
    {
        // Expects a MailPopData; a null description keeps the previous label text.
        MailPopData mailPopData = objData as MailPopData;
        if (mailPopData.desTxt != null)
        {
            this.desTxt.text = mailPopData.desTxt;
        }
        if (mailPopData.ltAwards.Count > 0)
        {
            this.accessory.SetActive(true);
        }
        else
        {
            this.accessory.SetActive(false);
        }
        // The attachment's y is the label's y minus its height minus half the background height,
        // using integer division. Example: y 100, height 60 and background 81 give 100 - 60 - 40 =
        // 0.
        this.accessory.transform.localPosition = new Vector3(this.accessory.transform.localPosition.x, this.desTxt.transform.localPosition.y - (float)this.desTxt.height - (float)(this.accessoryBG.height / 2), this.accessory.transform.localPosition.z);
    }
}
