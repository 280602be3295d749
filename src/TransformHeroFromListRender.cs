/*
 * Entry in the source-hero picker. Selecting it stores its hero as fromhero on
 * TransformHeroSelectUI.instance and closes the picker list.
 */
using UnityEngine;

public class TransformHeroFromListRender : ElementInfo
{
	public UserHeroData heroData;
	public UISprite chosenTag;
	
	protected override void Initialite ()
	{
		base.Initialite ();
		chosenTag = ObjectUtil.Find<UISprite> ("ElementInfo/ChosenTag", transform);
		chosenTag.gameObject.SetActive (false);
	}

	protected override void OnSelectChange (bool selected)
	{
		checkTag.gameObject.SetActive (selected);
		mask.gameObject.SetActive (selected);
		checkTag.enabled = selected;
		if (selected) {
			TransformHeroSelectUI.instance.fromhero = heroData;

			UIManager.Close<TransformHeroFromListUI>();
		}
	}

	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		// The cast yields null for data that is not a UserHeroData, and a later selection would
		// then store null.
		heroData = data as UserHeroData;
	}
}
