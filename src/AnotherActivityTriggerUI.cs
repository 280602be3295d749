/*
 * A modal that announces a newly triggered adventure taken from AnotherActivityUI.newAdvenList. It
 * stores in the static isChoose whether the player pressed OK or closed it.
 */
using System;
using UnityEngine;

public class AnotherActivityTriggerUI : BaseAnotherActivityTriggerUI, IModal
{
	public static bool isChoose = false;
	public static AnotherActivityTriggerUI instance;
	
	protected override void Initialite()
	{
		base.Initialite();
		instance = this;
	}

	protected override void Terminate()
	{
		base.Terminate();
		instance = null;
	}
	
	public void InitUI(string mainContent, int index = 0)
	{
		// An index past the end of the list falls back to entry 0.
		if (index >= AnotherActivityUI.newAdvenList.Count)
		{
			index = 0;
		}
		buttonInfo.adinfo = AnotherActivityUI.newAdvenList[index];
		buttonInfo.adinfoData = buttonInfo.adinfo.GetInfo();
		titleName.text = buttonInfo.adinfoData.name;
		this.mainContent.text = mainContent;
		buttonInfo.data = AnotherActivityUI.newAdvenList[index];
		AudioManager.instance.PlayClip("ui/awardEnd");
	}

	protected override void ButtonClickHandler (GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject)
		{
			AnotherActivityTriggerUI.isChoose = false;
		}
		else if (gameObj == btnOK.gameObject)
		{
			AnotherActivityTriggerUI.isChoose = true;
		}
		
		// Any other button leaves isChoose as it was and still closes the window.
		UIManager.Close<AnotherActivityTriggerUI>();
	}
}
