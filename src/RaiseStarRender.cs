/*
 * Renders one item of a star-raising screen and finds the open screen through the static instance
 * fields of the three screens. Clicking an item puts its data in the first free slot of that
 * screen's raiseStarElements, masks the item and flies its icon toward the slot, passing
 * playAnimDel so the screen can rebind its slots. An item is masked while its data is held in a
 * slot.
 */
using UnityEngine;

public class RaiseStarRender : ElementInfo {
	private const float FLYTIME = 0.2f;
	/// <summary>
	/// Tags the fly-icon callback so playAnimDel knows which screen to refresh; separate from
	/// RaiseStarUI's enum of the same name.
	/// </summary>
	enum RaiseStarType
	{
		Equip,
		Hero,
		Skill
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
		if(data is IPackageData)
		{
			// An item already placed in a slot stays masked when its data is rebound.
			SetMask(IsInSourceArrays());
			SetFormationInfo(0);
			SetNewInfo((data as IPackageData).IsNew());
		}else
			if(data == null)
		{
			// Null data shows the choose prompt of whichever screen is open, checked hero,
			// equipment, skill in that order.
			if(RaiseHeroStarUI.instance != null)
			{
				name.text = Localization.Get("raisestar_choose");
			}
			else if(RaiseEquipStarUI.instance != null)
			{
				name.text = Localization.Get("raisestarEquip_choose");
			}
			else if(RaiseSkillStarUI.instance != null)
			{
				name.text = Localization.Get("raisestarSkill_choose");
			}

		}
	}


	
	protected override void Initialite()
	{
		base.Initialite();
	}	

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if(RaiseHeroStarUI.instance != null)
		{
			var hero = data as UserHeroData;
			if(checkHero(hero))
			{
				// Finds the first free slot: with slot 0 taken and 1 free, i ends at 1; with both
				// taken, i is 2 and nothing is added.
				int i;
				for(i=0;i<2;i++)
				{
					if(!RaiseHeroStarUI.instance.raiseStarElements.ContainsKey(i))
					{
						break;
					}
				}
				if(i<2)
				{
					object data = null;
					// With one slot filled, the pick must match that entry's star; the local data
					// holds the other entry, so this.data is the clicked item. A 4-star click
					// beside a 3-star slot is ignored.
					if(RaiseHeroStarUI.instance.raiseStarElements.Count == 1)
					{
						RaiseHeroStarUI.instance.raiseStarElements.TryGetValue((i == 0)? 1: 0, out data);
						if( (data as UserHeroData).GetInfo().star != (this.data as UserHeroData).GetInfo().star)
						{
							return;
						}
					}
					RaiseHeroStarUI.instance.raiseStarElements.Add(i,this.data);
					SetMask(true);
					// Flies for FLYTIME seconds to srcInfo1 or srcInfo2 by slot, with playAnimDel
					// as callback and the Hero tag as its argument.
					CoroutineUtil.Instance.StartCoroutine( UIUtils.PlayFlyIcon(this.gameObject, (i==0)?RaiseHeroStarUI.instance.srcInfo1.gameObject:RaiseHeroStarUI.instance.srcInfo2.gameObject,RaiseHeroStarUI.instance.depth, Vector3.one, FLYTIME,playAnimDel, RaiseStarType.Hero) );
				}
			}
		} 
		else if(RaiseEquipStarUI.instance != null)
		{
			var equipment = data as UserEquipData;
			if( checkEquipment( equipment))
			{
				int i;
				for(i=0;i<2;i++)
				{
					if(!RaiseEquipStarUI.instance.raiseStarElements.ContainsKey(i))
					{
						break;
					}
				}
				if(i<2)
				{
					object data = null;
					if(RaiseEquipStarUI.instance.raiseStarElements.Count == 1)
					{
						RaiseEquipStarUI.instance.raiseStarElements.TryGetValue((i == 0)? 1: 0, out data);
						if( (data as UserEquipData).GetInfo().star != (this.data as UserEquipData).GetInfo().star)
						{
							return;
						}
					}
					RaiseEquipStarUI.instance.raiseStarElements.Add(i,this.data);
					SetMask(true);
					CoroutineUtil.Instance.StartCoroutine( UIUtils.PlayFlyIcon(this.gameObject, (i==0)?RaiseEquipStarUI.instance.srcInfo1.gameObject:RaiseEquipStarUI.instance.srcInfo2.gameObject,RaiseEquipStarUI.instance.depth, Vector3.one, FLYTIME,playAnimDel, RaiseStarType.Equip) );
				}
			}
				
		}else if(data is UserSkillData)
		{
			// The skill screen is chosen by the data type rather than by its instance field.
			UserSkillData skill = data as UserSkillData;
			if( checkSkill( skill))
			{
				int i;
				for(i=0;i<2;i++)
				{
					if(!RaiseSkillStarUI.instance.raiseStarElements.ContainsKey(i))
					{
						break;
					}
				}
				if(i<2)
				{
					object data = null;
					if(RaiseSkillStarUI.instance.raiseStarElements.Count == 1)
					{
						RaiseSkillStarUI.instance.raiseStarElements.TryGetValue((i == 0)? 1: 0, out data);
						if( (data as UserSkillData).GetInfo().star != skill.GetInfo().star)
						{
							return;
						}
					}
					RaiseSkillStarUI.instance.raiseStarElements.Add(i,this.data);
					SetMask(true);
					CoroutineUtil.Instance.StartCoroutine( UIUtils.PlayFlyIcon(this.gameObject, (i==0)?RaiseSkillStarUI.instance.srcInfo1.gameObject:RaiseSkillStarUI.instance.srcInfo2.gameObject,RaiseSkillStarUI.instance.depth, Vector3.one, FLYTIME,playAnimDel, RaiseStarType.Skill) );
				}
			}
		}
			
	}

	private  bool checkHero(UserHeroData hero)
	{
		if (hero == null)
			return false;
		// A hero must not already be in a slot, the slots must not both be full, and it must not
		// be in a formation; equipment and skills skip the formation check.
		return !IsInSourceArrays()
			&& RaiseHeroStarUI.instance.raiseStarElements.Count < 2 
				&& !hero.IsInFormation();
	}
	private bool checkEquipment (UserEquipData equipment)
	{
		if(equipment == null)
			return false;
		return !IsInSourceArrays()
			&& RaiseEquipStarUI.instance.raiseStarElements.Count < 2 ;
	}
	private bool checkSkill(UserSkillData element)
	{
		if(element == null)
			return false;
		return !IsInSourceArrays()
			&& RaiseSkillStarUI.instance.raiseStarElements.Count < 2 ;
	}
	private bool IsInSourceArrays()
	{
		// Looks in the screen matching the data type, so that screen's instance must be open;
		// ContainsValue scans both slots.
		if(data is UserEquipData)
		{
			return RaiseEquipStarUI.instance.raiseStarElements.ContainsValue(data);
		}else if(data is UserHeroData)
		{
			return RaiseHeroStarUI.instance.raiseStarElements.ContainsValue(data);
		}else if(data is UserSkillData)
		{
			return RaiseSkillStarUI.instance.raiseStarElements.ContainsValue(data);
		}
		return false;
	}



	private void playAnimDel(object type)
	{
		// type is the boxed RaiseStarType given to PlayFlyIcon; each value refreshes its own
		// screen's slots.
		if((RaiseStarType)type == RaiseStarType.Equip)
			RaiseEquipStarUI.instance.RefreshChosenElementments();
		if((RaiseStarType)type == RaiseStarType.Hero)
			RaiseHeroStarUI.instance.RefreshChosenElement();
		if((RaiseStarType)type == RaiseStarType.Skill)
			RaiseSkillStarUI.instance.RefreshChosenElementments();

	}
}
