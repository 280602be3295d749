/*
 * List row for a hero and its extra-buff choice. OnDataChange shows the hero's item, name and
 * current buff. Selecting a buff writes the group's selectIndex back to the hero's extraBuff, so
 * the choice is stored on the hero data rather than on the row.
 */
using UnityEngine;

public class BuffHeroRender : UITemplate
{
	public ItemRender elementInfo1;
	public UILabel name;
	public UIGroup buffs;

	protected override void Initialite()
	{	
		// The children are looked up by name before base.Initialite runs.
		buffs = ObjectUtil.Find ("buffs", transform).GetComponent<UIGroup>();
		buffs.onContentSelected += BuffSelectHandler;
		elementInfo1 = ObjectUtil.Find ("hero", transform).GetComponent<ItemRender>();
		name = ObjectUtil.Find ("name", transform).GetComponent<UILabel>();
		base.Initialite();
	}
	
	public void BuffSelectHandler (UIGroup groupPanel, GameObject go, bool isSelected)
	{
		// Only a selection event writes back; deselection leaves extraBuff as it is.
		if (isSelected) {
			UserHeroData hero = data as UserHeroData;
			
			if(hero != null){
				hero.extraBuff = buffs.selectIndex;
			}
		}
	}
	
	protected override void OnDataChange (object data)
	{
		base.OnDataChange (data);
		
		UserHeroData hero = data as UserHeroData;
		
		if(hero != null){
			elementInfo1.data = hero;
			name.text = hero.GetName();
			buffs.SetSelected(hero.extraBuff);
		}
	}
}
