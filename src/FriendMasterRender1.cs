/// <summary>
/// Row showing a player from UserSlaveData: head icon, VIP level, name and team level. Initialite
/// finds each child by path, and OnDataChange fills them, passing the same data to the FriendIcon
/// for its hero icon. The data must be a UserSlaveData, because its fields are read without a null
/// check.
/// </summary>
public class FriendMasterRender1 : UITemplate
{
	public UITexture icon;

	public UILabel vipLabel;

	public UILabel nameLabel;

	public UILabel levelLabel;

	public FriendIcon friendIcon;

	public TeamlevelRender level;

	protected override void Initialite()
	{
		base.Initialite();
		icon = ObjectUtil.Find("FriendIcon/Icon", base.transform).GetComponent<UITexture>();
		vipLabel = ObjectUtil.Find("Vip/VIPLabel", base.transform).GetComponent<UILabel>();
		nameLabel = ObjectUtil.Find("NameLabel", base.transform).GetComponent<UILabel>();
		friendIcon = ObjectUtil.Find("FriendIcon", base.transform).GetComponent<FriendIcon>();
		level = ObjectUtil.Find("Level", base.transform).GetComponent<TeamlevelRender>();
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		UserSlaveData userSlaveData = data as UserSlaveData;
		friendIcon.data = userSlaveData;
		vipLabel.text = userSlaveData.vipLevel.ToString();
		nameLabel.text = userSlaveData.userName;
		level.SetTeamLevel(userSlaveData.godshipLevel);
	}
}
