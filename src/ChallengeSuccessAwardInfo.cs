using UnityEngine;

/// <summary>
/// One award slot of the battle result screen (ChallengeSuccessUI "Award/AwardN/AwardInfo"): the
/// item's icon through the ItemRender under it and the item's name.
/// </summary>
public class ChallengeSuccessAwardInfo : UITemplate
{
	public ItemRender itemInfo;
	public UILabel nameLabel;

	protected override void Initialite()
	{
		base.Initialite();
		itemInfo = ObjectUtil.Find<ItemRender>("ItemRender", transform);
		nameLabel = ObjectUtil.Find<UILabel>("Name", transform);
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		UserItemData item = data as UserItemData;
		itemInfo.data = item;
		nameLabel.text = item.GetName();
	}
}
