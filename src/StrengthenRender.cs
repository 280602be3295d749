/*
 * Renders one candidate in a strengthen source list and moves it into the chosen slots when
 * clicked. The data type decides which panel it works with, through that panel's static instance,
 * so the matching panel must be open. A click that passes the checks adds the item to the panel's
 * chosen list, masks it and flies its icon to the new slot. When the flight ends, every open
 * strengthen panel refreshes its chosen slots.
 */
using System;
using UnityEngine;

public class StrengthenRender : ElementInfo
{
	/// <summary>
	/// Passed to the fly animation as its payload; playAnimDel does not read it.
	/// </summary>
	private enum StrenthenType
	{
		Equip,
		Hero,
		Skill
	}

	private const float FLYTIME = 0.2f;

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		// Items already chosen are shown masked; heroes also get their formation info set with 0.
		if (data is UserEquipData)
		{
			base.SetMask(this.IsInSourceArrays());
		}
		else
		{
			if (data is UserHeroData)
			{
				base.SetMask(this.IsInSourceArrays());
				base.SetFormationInfo(0);
			}
			else
			{
				if (data is UserSkillData)
				{
					base.SetMask(this.IsInSourceArrays());
				}
			}
		}
	}

	protected override void Initialite()
	{
		base.Initialite();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (this.data is UserEquipData)
		{
			if (!(StrengthenEquipUI.instance.targetInfo.data as UserEquipData).IsAbleToStrength())
			{
				PopUpUI popUpUI = UIManager.Open<PopUpUI>();
				popUpUI.SetPopUI(0, Localization.Get("strength_notValid"), string.Empty, null, null, null);
				return;
			}
			// Equipment is added only if it is not already chosen, one of the six slots is free
			// and it is not on a hero; otherwise the click does nothing.
			if (!this.IsInSourceArrays() && StrengthenEquipUI.instance.strengthenElement.Count < 6 && (this.data as UserEquipData).heroId == 0)
			{
				StrengthenEquipUI.instance.strengthenElement.Add(this.data);
				// The target slot is the new item's index, Count - 1, read after the Add.
				CoroutineUtil.Instance.StartCoroutine(UIUtils.PlayFlyIcon(base.gameObject, StrengthenEquipUI.instance.array.items[StrengthenEquipUI.instance.strengthenElement.Count - 1], StrengthenEquipUI.instance.depth, this.getScale(StrengthenEquipUI.instance.strengthenElement.Count - 1), FLYTIME, new UIUtils.FlyIconFinishDelegate(this.playAnimDel), StrengthenRender.StrenthenType.Equip));
				base.SetMask(true);
				return;
			}
		}
		else
		{
			if (this.data is UserHeroData)
			{
				if (!(StrengthenHeroUI.instance.targetInfo.data as UserHeroData).IsAbleToStrength())
				{
					PopUpUI popUpUI = UIManager.Open<PopUpUI>();
					popUpUI.SetPopUI(0, Localization.Get("strength_notValid"), string.Empty, null, null, null);
					return;
				}
				if ((this.data as UserHeroData).IsInFormation())
				{
					// Heroes in a formation are refused with a popup that shows that hero.
					UIManager.Open<PopUpUI>().SetPopUI(0, null, Localization.Get("generalTip_heroInFormation"), this.data, null, null);
					return;
				}
				if (!this.IsInSourceArrays() && StrengthenHeroUI.instance.strengthenElement.Count < 6 && (StrengthenHeroUI.instance.targetInfo.data as UserHeroData).IsAbleToStrength())
				{
					StrengthenHeroUI.instance.strengthenElement.Add(this.data);
					CoroutineUtil.Instance.StartCoroutine(UIUtils.PlayFlyIcon(base.gameObject, StrengthenHeroUI.instance.array.items[StrengthenHeroUI.instance.strengthenElement.Count - 1], StrengthenHeroUI.instance.depth, this.getScale(StrengthenHeroUI.instance.strengthenElement.Count - 1), FLYTIME, new UIUtils.FlyIconFinishDelegate(this.playAnimDel), StrengthenRender.StrenthenType.Hero));
					base.SetMask(true);
				}
				return;
			}
			if (this.data is UserSkillData)
			{
				if (!(StrengthenSkillUI.instance.targetInfo.data as UserSkillData).IsAbleToStrength())
				{
					PopUpUI popUpUI = UIManager.Open<PopUpUI>();
					popUpUI.SetPopUI(0, Localization.Get("strength_notValid"), string.Empty, null, null, null);
					return;
				}
				if (!this.IsInSourceArrays() && StrengthenSkillUI.instance.strengthenElement.Count < 6 && (this.data as UserSkillData).heroId == 0 && (StrengthenSkillUI.instance.targetInfo.data as UserSkillData).IsAbleToStrength())
				{
					StrengthenSkillUI.instance.strengthenElement.Add(this.data);
					CoroutineUtil.Instance.StartCoroutine(UIUtils.PlayFlyIcon(base.gameObject, StrengthenSkillUI.instance.array.items[StrengthenSkillUI.instance.strengthenElement.Count - 1], StrengthenSkillUI.instance.depth, this.getScale(StrengthenSkillUI.instance.strengthenElement.Count - 1), FLYTIME, new UIUtils.FlyIconFinishDelegate(this.playAnimDel), StrengthenRender.StrenthenType.Skill));
					base.SetMask(true);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Returns false for any data that is not equipment, hero or skill.
	/// </summary>
	private bool IsInSourceArrays()
	{
		if (this.data is UserEquipData)
		{
			return StrengthenEquipUI.instance.strengthenElement.Contains(this.data);
		}
		if (this.data is UserHeroData)
		{
			return StrengthenHeroUI.instance.strengthenElement.Contains(this.data);
		}
		return this.data is UserSkillData && StrengthenSkillUI.instance.strengthenElement.Contains(this.data);
	}

	protected override void OnPress(bool isPressed)
	{
		// While the item is chosen, it ignores presses that the base class would handle.
		if (!this.IsInSourceArrays())
		{
			base.OnPress(isPressed);
		}
	}

	/// <summary>
	/// The first slot keeps full scale and the others get half: index 0 gives (1,1,1), index 2
	/// gives (0.5,0.5,0.5).
	/// </summary>
	private Vector3 getScale(int index)
	{
		Vector3 result = Vector3.one;
		if (index != 0)
		{
			result /= 2f;
		}
		return result;
	}

	private void playAnimDel(object type)
	{
		// Refreshes every panel whose static instance is set, whichever type triggered the flight.
		if (StrengthenEquipUI.instance != null)
		{
			StrengthenEquipUI.instance.RefreshChosenElementments();
		}
		if (StrengthenHeroUI.instance != null)
		{
			StrengthenHeroUI.instance.RefreshChosenElementments();
		}
		if (StrengthenSkillUI.instance != null)
		{
			StrengthenSkillUI.instance.RefreshChosenElementments();
		}
	}
}
