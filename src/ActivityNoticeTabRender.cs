/*
 * Shows an ActivityNoticeData's title_1 on both the tab's normal and selected labels and keeps a
 * reference to the current ActivityNoticeUI instance.
 */
using UnityEngine;

public class ActivityNoticeTabRender:TabRender {
	private ActivityNoticeData node;
	private ActivityNoticeUI anWin;
	
	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		node = data as ActivityNoticeData;
		label.text = node.title_1;
		selectLabel.text = node.title_1;
		anWin = ActivityNoticeUI.instance;
	}
}
