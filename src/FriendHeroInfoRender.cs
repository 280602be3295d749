/*
 * Drives one row in a visited player's hero list: clicking it makes the open hero-info panel show
 * this row's hero as the selected one.
 */
using UnityEngine;

public class FriendHeroInfoRender : ElementInfo
{
	protected override void Initialite()
	{
		base.Initialite();
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		SetFormationInfo(0);
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (base.data != null && FriendHeroInfoUI.instance != null)
		{
			FriendHeroInfoUI.instance.SelectedHero = base.data as UserHeroData;
		}
	}
}
