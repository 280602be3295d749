/*
 * Lays out one equipment or skill cell in the replacement list. Each data change re-places the
 * star and strengthen badges from positions captured at start-up, then shows a shortened owner
 * name, the new-item tag and a relation flag. Clicking the cell makes its item the candidate in
 * ReplaceUI.instance and redraws it, so the cell needs that panel to be open.
 */
using UnityEngine;

public class ReplaceRender : ItemRender
{
	/// <summary>
	/// Captured once in Initialite; every later layout is computed from these, so repeated data
	/// changes never stack offsets.
	/// </summary>
	Vector3 starOriginalPos, strOriginalPos;

	public UILabel hostName;
	public Transform hostInfo;
	public Vector3 reverseScale = Vector3.one;
	public Vector3 move = Vector3.zero;
	public Vector3 diff = Vector3.zero;
	public Vector3 strengthenDiff = Vector3.zero;
	public float strengthenDown = -13f;
	public bool displayHostInfo = true;

	protected override void Initialite()
	{
		base.Initialite();

		if (hostName == null)
			hostName = ObjectUtil.Find<UILabel>("ItemInfo/HostInfo/Name", transform);

		if (hostInfo == null)
			hostInfo = ObjectUtil.Find<Transform>("ItemInfo/HostInfo", transform);

		// Read before any data arrives, so these hold the prefab's resting layout.
		strOriginalPos = strengthenLevel.transform.localPosition;
		starOriginalPos = starSprite.transform.localPosition;
		UIEventListener.Get(gameObject).onClick = ButtonClickHandler;
	}

	protected override void OnDataChange(object data)
	{
		string hostNameStr = string.Empty;

		base.OnDataChange(data);

		if (data == null)
			return;

		if (starSprite.enabled)
		{
			starSprite.transform.localScale = reverseScale;
			starSprite.transform.localPosition = starOriginalPos + move;
			starCount.transform.localScale = reverseScale;
			// The count uses the same moved base plus diff, so it keeps a fixed offset from the
			// star.
			starCount.transform.localPosition = starOriginalPos + move + diff;
		}

		if(strengthenLevel.enabled)
		{
			strengthenLevel.transform.localScale = reverseScale;
			strengthenLevel.transform.localPosition = (strOriginalPos + strengthenDiff);
		}

		if(data is UserEquipData && (data as UserEquipData).GetHost() != null)
		{
			 hostNameStr = (data as UserEquipData).GetHost().GetName();
		}
		else if(data is UserSkillData && (data as UserSkillData).GetHost() != null)
		{
			 hostNameStr = (data as UserSkillData).GetHost().GetName();
		}

		if(!string.IsNullOrEmpty(hostNameStr) && displayHostInfo)
		{
			// Names longer than three characters keep their first two plus "..": "Arthur" becomes
			// "Ar..", while a three-letter name is shown whole.
			if(hostNameStr.Length > 3)
			{
				hostNameStr = hostNameStr.Substring(0,2) + "..";
			}
			
			hostName.text = hostNameStr;
			hostInfo.gameObject.SetActive(true);

			// Overrides the position set above, shifting on y by strengthenDown; it starts from
			// the original position, so it does not accumulate.
			strengthenLevel.transform.localPosition = (strOriginalPos + strengthenDiff) +  new Vector3(0f, strengthenDown, 0f);
		}
		else
		{
			hostInfo.gameObject.SetActive(false);
		}

		if(data is IPackageData)
		{
			collectionTag.enabled = collectionTip.enabled = (data as IPackageData).IsNew();
			collectionTag.spriteName = "GOD_zjm_tubiao_jiaobiao_di";
		}

		if (data is UserEquipData)
		{
			UserEquipData usrEquip = data as UserEquipData;
			// Reads heroRelationships, which ReplaceUI.refresh() fills.
			SetRelation(usrEquip.IsInRelation(ReplaceUI.instance.heroRelationships));
		}
		else if (data is UserSkillData)
		{
			UserSkillData usrSkill = data as UserSkillData;
			SetRelation(usrSkill.IsInRelation(ReplaceUI.instance.heroRelationships));
		}
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (data is UserEquipData)
		{
			ReplaceUI.instance.subEquip = data as UserEquipData;

			ReplaceUI.instance.subEquip.ClearNewTag();

			ReplaceUI.instance.FreshSelected();
		}
		else if (data is UserSkillData)
		{
			ReplaceUI.instance.subSkill = data as UserSkillData;

			ReplaceUI.instance.subSkill.ClearNewTag();

			ReplaceUI.instance.FreshSelected();
		}

		// Redraws this cell after ClearNewTag so the new-item tag matches the item's current
		// state.
		OnDataChange(data);
	}
}
