using UnityEngine;

/// <summary>
/// Row of TreasureLogUI for one "time|type_id_num" entry of the treasure log: when it was won and
/// the award's name. The empty entry of an empty log shows nothing.
/// </summary>
public class TreasureLogRender : UITemplate
{
	public UILabel time;

	public UILabel award;

	protected override void Initialite()
	{
		base.Initialite();
		time = ObjectUtil.Find<UILabel>("Time", transform);
		award = ObjectUtil.Find<UILabel>("Award", transform);
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		string[] entry = data.ToString().Split('|');
		if (entry.Length < 2)
		{
			time.text = award.text = string.Empty;
			return;
		}
		time.text = TimeUtil.IntToDataTime(int.Parse(entry[0])).ToString("yyyy-MM-dd HH:mm");
		award.text = TreasureUI.FormatAwardNameVer1(UserItemData.CreateFrom(entry[1]), false);
	}
}
