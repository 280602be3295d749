/// <summary>
/// Shows the hero icon for a friend entry and visits that player when clicked. OnDataChange reads
/// the hero id, player id and name from IFriend data; for other data the previous ids stay and the
/// icon is looked up again. Clicking your own id shows a message instead.
/// </summary>
public class FriendIcon : UITemplate
{
	public UITexture icon;

	private int heroId;

	private int userId;

	private string userName;

	protected override void Initialite()
	{
		base.Initialite();
		icon = ObjectUtil.Find("Icon", base.transform).GetComponent<UITexture>();
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		if (base.data as IFriend != null)
		{
			IFriend iFriend = base.data as IFriend;
			heroId = iFriend.GetHeroId();
			userId = iFriend.GetFriendId();
			userName = iFriend.GetName();
		}
		HeroInfoData heroInfoData = StaticData.Instance.HeroInfoDataDictionary[heroId];
		icon.mainTexture = Util.GetIconTexture(heroInfoData.GetIcon(), false);
	}

	private void OnClick()
	{
		if (userId != Profile.Instance.user.id)
		{
			Profile.Instance.visitFriend(userId, userName);
		}
		else
		{
			PopUpUI.Show(Localization.Get("cannotVisitSelf"));
		}
	}
}
