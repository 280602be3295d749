/// <summary>
/// Row showing the award of a ShareInfoData entry: the award icon in the category frame, an item
/// render for the award, a localized send label and the award count. Children are found by path in
/// Initialite, and OnDataChange expects ShareInfoData data.
/// </summary>
public class FriendMasterRender2 : UITemplate
{
	public ItemRender itemRender2;

	public UILabel name;

	public UILabel num;

	private UITexture categoryPic;

	protected override void Initialite()
	{
		base.Initialite();
		itemRender2 = ObjectUtil.Find<ItemRender>("ItemRender2", base.transform);
		name = ObjectUtil.Find<UILabel>("NameLabel", base.transform);
		num = ObjectUtil.Find<UILabel>("NumLabel", base.transform);
		categoryPic = ObjectUtil.Find("CategoryFrame/CategoryPic", base.transform).GetComponent<UITexture>();
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		ShareInfoData shareInfoData = base.data as ShareInfoData;
		categoryPic.mainTexture = Util.GetIconTexture(shareInfoData.GetAward().GetIcon(), false);
		itemRender2.data = shareInfoData.GetAward();
		name.text = Localization.Get("friend_master_send_label");
		num.text = shareInfoData.GetAward().GetNumber().ToString();
	}
}
