/// <summary>
/// Row of BloodUI's enemy list for a UserEnemyInfoData: its heroes in the row's hero cards, each
/// with the enemy's name as its host, and its team level.
/// </summary>
public class BloodEnemyRender : UITemplate
{
	public UIGroup heroInfo;

	public TeamlevelRender level;

	protected override void Initialite()
	{
		base.Initialite();
		heroInfo = ObjectUtil.Find<UIGroup>("HeroInfo", transform);
		level = ObjectUtil.Find<TeamlevelRender>("Level", transform);
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		UserEnemyInfoData enemy = data as UserEnemyInfoData;
		heroInfo.setData(enemy.getUserHeros());
		foreach (UnityEngine.GameObject card in heroInfo.items)
		{
			ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", card.transform).text = enemy.name;
		}
		level.SetTeamLevel(enemy.godship);
	}
}
