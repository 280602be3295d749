/*
 * Base for the hero, equipment and skill star-raising screens: raiseStarElements maps slots 0 and
 * 1 to the two chosen sources, and subclasses fill it and override refresh. Confirm with both
 * slots filled starts SendComposeCoroutine, which sends the compose request for the screen's type,
 * stores the new item's id and plays the transform show, after which OpenReport closes the screens
 * and clears the slots. While it runs the UI camera is off and isInProcessing blocks the main
 * return button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RaiseStarUI :BaseRaiseStarUI, IPushPanel {
	#region 变量
	public bool _isInProcessing;
	public int composedElementID;
	protected RaiseStarType raiseStarType;


	/// <summary>
	/// Keys are slot indexes 0 and 1; values are the chosen hero, equipment or skill data.
	/// </summary>
	public Dictionary<int, object> raiseStarElements = new Dictionary<int, object>();
	#endregion
	/// <summary>
	/// As ints, None is 0 and Hero, Equip, Skill are 1 to 3; ButtonClickHandler relies on this
	/// order.
	/// </summary>
	protected enum RaiseStarType
	{
		RaiseStarNone,
		RaiseStarHero,
		RaiseStarEquip,
		RaiseStarSkill
	}

	public bool isInProcessing
	{
		get
		{
			return _isInProcessing;
		}
		// Disables the main return button while a compose runs and enables it again when cleared.
		set
		{
			if (MainUI.instance != null)
			{
				MainUI.instance.btnReturn.enabled = !value;
			}
			_isInProcessing = value;
		}
	}

	protected override void Initialite()
	{
		base.Initialite();
		titleStr = "systemTitle_14";
		displayArray.onContentClick = ArrayClicked;
	}


	private void ArrayClicked(UIGroup groupPanel, GameObject item)
	{
		int arrayIndex =  groupPanel.GetDataIndex(item);
		// Only data index 2 removes anything, and only slot 1; other indexes are ignored, so slot
		// 0 cannot be removed here.
		if(arrayIndex < 2)
			return;
		if(arrayIndex == 2 && raiseStarElements.ContainsKey(1))//取消2个中的一个
		{
			raiseStarElements.Remove(1);
			refresh();
		}
	}

	protected IEnumerator ShowHeroTransfrom(Data target, Data source1, Data source2)
	{

		HeroShowerUI ui = HeroShowerUI.Show();
		ui.mode = 1;
		ui.fromHeros.Add(source1);
		ui.fromHeros.Add(source2);
		ui.heros.Add(target);
		yield return Main.instance.StartCoroutine(ui.Start());
		// Waits frame by frame until the show panel reference becomes null, then closes the
		// screens.
		while(ui != null)
		{
			yield return new WaitForEndOfFrame();
		}
		OpenReport();
	
	}
	protected IEnumerator SendComposeCoroutine()
	{
		UIManager.ToggleUICamera(false);
		isInProcessing = true;
		if(raiseStarType == RaiseStarType.RaiseStarHero)
		{
			// Reads both slots by key; ButtonClickHandler only starts this when Count is 2.
			RpcComposehero composeHero = new RpcComposehero((raiseStarElements[0] as UserHeroData).id,(raiseStarElements[1] as UserHeroData).id);
			yield return CoroutineUtil.Instance.StartCoroutine(composeHero.GetRequestEnum());
			// A null reply is a failure; a non-null reply with ret other than 0 skips the show and
			// falls through to the final reset.
			if(composeHero.getInfoData != null)
			{
				if(composeHero.getInfoData.ret == 0)
				{
					// Stored before the show, which ends by closing the screens; the equipment and
					// skill screens read it in Terminate.
					composedElementID = composeHero.getInfoData.userHero.id;
                    HeroShowerUI.heroIds.Clear();
                    yield return Main.instance.StartCoroutine(ShowHeroTransfrom(composeHero.userHero,raiseStarElements[0] as UserHeroData,raiseStarElements[1] as UserHeroData));
				}
			}else 
			{
				print("compose failed!");
				isInProcessing = false;
				UIManager.ToggleUICamera(true);
				yield break;
			}
			
		}
		else if(raiseStarType == RaiseStarType.RaiseStarEquip)
		{
			RpcComposeequip composeEquip = new RpcComposeequip((raiseStarElements[0] as UserEquipData).id,(raiseStarElements[1] as UserEquipData).id);
			yield return CoroutineUtil.Instance.StartCoroutine(composeEquip.GetRequestEnum());
			if(composeEquip.getInfoData != null && composeEquip.getInfoData.ret == 0)
			{
				composedElementID = composeEquip.getInfoData.userEquip.id;
				yield return Main.instance.StartCoroutine(ShowHeroTransfrom(composeEquip.userEquip,raiseStarElements[0] as UserEquipData,raiseStarElements[1] as UserEquipData));
			}else 
			{
				print("compose failed!");
				isInProcessing = false;
				UIManager.ToggleUICamera(true);
				yield break;
			}
		}else if(raiseStarType == RaiseStarType.RaiseStarSkill)
		{
			RpcComposeskill composeElement = new RpcComposeskill((raiseStarElements[0] as UserSkillData).id,(raiseStarElements[1] as UserSkillData).id);
			yield return CoroutineUtil.Instance.StartCoroutine(composeElement.GetRequestEnum());
			// Skill success is a non-null, empty retmsg rather than ret 0.
			if(composeElement.getInfoData != null && composeElement.getInfoData.retmsg != null && composeElement.getInfoData.retmsg.Length == 0)
			{
				composedElementID = composeElement.getInfoData.newSkill.id;
				yield return Main.instance.StartCoroutine(ShowHeroTransfrom(composeElement.userSkill,raiseStarElements[0] as UserSkillData,raiseStarElements[1] as UserSkillData));
			}else 
			{
				print("compose failed!");
				isInProcessing = false;
				UIManager.ToggleUICamera(true);
				yield break;
			}
		}
		// Shared exit that restores input after the show.
		isInProcessing = false;
		UIManager.ToggleUICamera(true);
	}

	private void OpenReport()
	{
		if(RaiseHeroStarUI.instance != null)
		{
			UIManager.Close<RaiseHeroStarUI>();
			if(HeroInfoUI.instance != null)
			{
				UIManager.Close<HeroInfoUI>();
			}
		}
		if(RaiseSkillStarUI.instance != null)
		{
			UIManager.Close<RaiseSkillStarUI>();
		}
		if(RaiseEquipStarUI.instance != null)
		{
			UIManager.Close<RaiseEquipStarUI>();
		}
		if(StrengthenHeroUI.instance != null && HeroInfoUI.instance != null)
		{
			HeroInfoUI.instance.heroPanel.gameObject.GetComponent<UIModelLoader>().modelCamera.enabled=true;
		}

		
		raiseStarElements.Clear();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if(gameObj == confirm.gameObject)
		{
			if(raiseStarElements.Count == 2)
			{
				// Started on Main.instance, so the coroutine belongs to Main rather than to this
				// panel.
				Main.instance.StartCoroutine(SendComposeCoroutine());
			}else
			{
				string[] popStr = new string[]{"raisestar_choose","raisestarEquip_choose","raisestarSkill_choose"};
				// Enum value minus one, floored at 0: None and Hero give 0, Equip 1, Skill 2.
				UIManager.Open<PopUpUI>().SetPopUI(Localization.Get(popStr[Mathf.Max(0,(int)raiseStarType-1)]));
			}
		}
	}



	#region proactive 主动
	public virtual void refresh()
	{
	}
	#endregion

	#region 空列表信息
	/// <summary>
	/// raiseStarType here is a 0-based index (hero 0, equipment 1, skill 2), not the enum. Empty
	/// clears the tip and shows the no-source text; otherwise the choose prompt shows and the
	/// no-source label is cleared.
	/// </summary>
	protected void SetEmptyInfo(bool empty, int raiseStarType)
	{
		string[] emptyTip = new string[]{"raisestar_choose","raisestarEquip_choose","raisestarSkill_choose"};
		string[] noTip = new string[]{"raisestar_tipsNoHero","raisestarEquip_tipsNoEquip","raisestarSkill_tipsNoSkill"};
		emptyTips.gameObject.SetActive(empty);
		tips.text = empty? string.Empty : Localization.Get(emptyTip[raiseStarType]);

		noSourceLabel.text =  !empty? string.Empty :Localization.Get(noTip[raiseStarType]);
	}
	#endregion
}
