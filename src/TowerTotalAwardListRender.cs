/*
 * Renders one row of the tower award summary from a pipe-separated string holding level, score and
 * two item entries. Initialite finds every child widget by path and sets the fixed localized
 * captions, so it must run before OnDataChange. The level also keys the static tower table, which
 * supplies the gold figure.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TowerTotalAwardListRender : UITemplate
{
	public UIGroup awardGroup = null;
	public UILabel label1 = null;
	public UILabel label2 = null;
	public UILabel label3 = null;
	public UILabel labelLayer = null;
	public UILabel number1 = null;
	public UILabel number2 = null;
	public ItemRender item1 = null;
	public ItemRender item2 = null;

	protected override void Initialite ()
	{
		base.Initialite ();

		UIEventListener.Get(gameObject).onClick = ButtonClickHandler;
		awardGroup = ObjectUtil.Find ("AwardGroup", transform).GetComponent<UIGroup> ();
		label1 = ObjectUtil.Find ("Label1", transform).GetComponent<UILabel> ();
		label2 = ObjectUtil.Find ("Label2", transform).GetComponent<UILabel> ();
		label3 = ObjectUtil.Find ("Label3", transform).GetComponent<UILabel> ();
		labelLayer = ObjectUtil.Find ("LabelLayer", transform).GetComponent<UILabel> ();
		number1 = ObjectUtil.Find ("Number1", transform).GetComponent<UILabel> ();
		number2 = ObjectUtil.Find ("Number2", transform).GetComponent<UILabel> ();
		item1 = ObjectUtil.Find<ItemRender> ("AwardGroup/SmallItemIcon1",transform);
		item2 = ObjectUtil.Find<ItemRender> ("AwardGroup/SmallItemIcon2",transform);

		label1.text = Localization.Get ("userItemDesc1") + ":";
		label2.text = Localization.Get ("userScore") + ":";
		label3.text = Localization.Get ("userAward") + ":";
	}

	protected override void OnDataChange (object data)
	{
		string strData = data.ToString();
		string[] strArray = strData.Split('|');

		// With fewer than four fields the row keeps what it showed before. Fields 2 and 3 each go
		// to UserItemData.CreateFrom, and any fields past the fourth are ignored.
		if (strArray.Length < 4) {
			return;
		}

		string level = strArray [0];
		string score = strArray [1];

		List<UserItemData> list = new List<UserItemData> ();
		list.Add (UserItemData.CreateFrom (strArray [2]));
		list.Add (UserItemData.CreateFrom (strArray [3]));
		awardGroup.setData (list);

		// int.Parse throws on a non-numeric level, and the dictionary lookup throws when that
		// level has no entry.
		number1.text = StaticData.Instance.TowerInfoDataDictionary [int.Parse (level)].gold.ToString ();
		number2.text = score;
		labelLayer.text = string.Format (Localization.Get ("tower_level2"), level);
	}
}
