/*
 * A list entry for one adventure in the activity panel. OnDataChange takes a UserAdventureData and
 * picks a name and icon: the four fixed kinds have set ones, and other entries look theirs up in
 * static adventure data. It then updates the new badge and the completion mark. Clicking the entry
 * asks AnotherActivityUI to show it, unless it is already the one shown.
 */
using UnityEngine;

public class AnotherActivityButtonRender : UITemplate {
	public UILabel title;
	public UITexture buttonPic;
	public Transform newIcon;
	public UISprite mark;
	public UserAdventureData adinfo;
	public AdventureInfoData adinfoData;
	
	protected override void Initialite()
	{
		base.Initialite();
		
		title = ObjectUtil.Find<UILabel>("InfoBoard/Name", transform);
		buttonPic = ObjectUtil.Find<UITexture>("Picture", transform);
		UIEventListener.Get (gameObject).onClick = ButtonClickHandler;
		newIcon = ObjectUtil.Find<Transform>("NewIcon", transform);
		mark = ObjectUtil.Find<UISprite>("Mark", transform);
	}
	protected override void ButtonClickHandler( GameObject go )
	{
		
		base.ButtonClickHandler(go);

		// Only a different entry is chosen, so the shown content is not rebuilt. The badge is
		// refreshed either way, because ChooseUI clears isNew on the chosen entry.
		if (adinfo != null && adinfo.id != AnotherActivityUI.curr_adventure_uid)
		{
			AnotherActivityUI.instance.ChooseUI(adinfo.id);
		}

		SetNewIcon();
	}
	
	private void SetName(string name){
		title.text = name;
	}
	
	private void SetPic(string icon){
		buttonPic.mainTexture = Util.GetIconTexture(icon, false);
	}
	
	private void SetNewIcon()
	{
		// Without an open activity panel the badge is hidden, whatever isNew says.
		if (AnotherActivityUI.instance == null)
		{
			newIcon.gameObject.SetActive(false);
			return;
		}
		if (adinfo == null)
		{
			return;
		}
		
		if (adinfo.isNew)
		{
			newIcon.gameObject.SetActive(true);
		}
		else
		{
			newIcon.gameObject.SetActive(false);
		}
	}
	
	private void SetMark(bool b)
	{
		if (b)
		{
			mark.gameObject.SetActive(true);
		}
		else
		{
			mark.gameObject.SetActive(false);
		}
	}
	
	public void CheckMark()
	{
		// adinfoData is assigned only in the non-fixed branch of OnDataChange. While it is null
		// the mark is left as it was.
		if (adinfoData == null)
		{
			return;
		}
		if (AnotherActivityUI.instance == null)
		{
			SetMark(false);
			return;
		}
			
		// TYPE_1 is marked when training is accomplished, and the god-bless types when their own
		// accomplishment check passes. TYPE_4 is marked when the boss's HP is exactly 0. Any other
		// type shows no mark.
		if (adinfoData.type == AdventureInfoDataBase.TYPE_1)
		{
			SetMark(adinfo.TrainAccomplished());
		}
		else if (adinfoData.type == AdventureInfoDataBase.TYPE_6 ||
				adinfoData.type == AdventureInfoDataBase.TYPE_7 ||
				adinfoData.type == AdventureInfoDataBase.TYPE_10 ||
				adinfoData.type == AdventureInfoDataBase.TYPE_11 ||
				adinfoData.type == AdventureInfoDataBase.TYPE_12)
		{
			SetMark(adinfo.GodBlessAccomplished());
		}
		else if (adinfoData.type == AdventureInfoDataBase.TYPE_4)
		{
			SetMark(adinfo.bossHp == 0);
		}
		else
		{
			SetMark(false);
		}
	}
	
	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		
		
		if (data is UserAdventureData)
		{
			adinfo = data as UserAdventureData;
			
			SetNewIcon();
		
			if (adinfo.fixedType == UserAdventureData.FixedType.mysteryStore)
			{
				SetName(Localization.Get("mysteryStore_title"));
				SetPic("GOD_qy_tubiao_tdcq");
			}
			else if (adinfo.fixedType == UserAdventureData.FixedType.dailySign)
			{
				SetName(Localization.Get("signInUI_title"));
				SetPic("GOD_qy_tubiao_qd");
			}
			else if (adinfo.fixedType == UserAdventureData.FixedType.recEnergy)
			{
				SetName(Localization.Get("RecEnergy_title"));
				SetPic("GOD_qy_tubiao_csj");
			}
			else if (adinfo.fixedType == UserAdventureData.FixedType.skillChest)
			{
				SetName(Localization.Get("skillChest_title"));
				SetPic("GOD_qy_tubiao_jns");
			}
			else
			{
				// The dictionary indexer throws KeyNotFoundException if adventureId has no static
				// entry.
				adinfoData = StaticData.Instance.AdventureInfoDataDictionary[adinfo.adventureId];	
				SetName(adinfoData.name);
				SetPic(adinfoData.icon);
			}
				
			
			// This runs after adinfoData is set, so the mark follows this entry's type.
			CheckMark();
		}
	}
}
