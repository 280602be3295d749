/*
 * Selectable hero entry that toggles its check tag and mask with selection, and sets its hero as
 * fromhero on TransformHeroSelectUI.instance when selected.
 */
using UnityEngine;

public class TransformHeroSelectRender : ElementInfo
{
	public UserHeroData heroData;
	
	protected override void Initialite ()
	{
		base.Initialite ();
	}
	
	protected override void OnSelectChange (bool selected)
	{
		checkTag.gameObject.SetActive (selected);
		mask.gameObject.SetActive (selected);
		checkTag.enabled = selected;
		if (selected) {
			TransformHeroSelectUI.instance.fromhero = heroData;
		}
	}
	
	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		heroData = data as UserHeroData;
	}
}
