/*
 * Row renderer for a hero group: its three target cells receive the group's first, second and
 * third heroes, and a label shows the group name.
 */
using UnityEngine;

public class TransformHeroListGroupRender : UITemplate
{
	public TransformHeroTargetListRender hero0;
	public TransformHeroTargetListRender hero1;
	public TransformHeroTargetListRender hero2;
	public UIGroup uigroup;
	public BoxCollider boxCollider;

	public UILabel linkName;

	public HeroGroupInfoData heros;
	
	protected override void Initialite ()
	{
		base.Initialite ();
		hero0 = ObjectUtil.Find ("heroinfo0", transform).GetComponent<TransformHeroTargetListRender> ();
		hero1 = ObjectUtil.Find ("heroinfo1", transform).GetComponent<TransformHeroTargetListRender> ();
		hero2 = ObjectUtil.Find ("heroinfo2", transform).GetComponent<TransformHeroTargetListRender> ();
		uigroup = gameObject.GetComponent<UIGroup>();

		linkName = ObjectUtil.Find ("LinkName", transform).GetComponent<UILabel> ();

	}

	protected override void OnDataChange (object objData)
	{
		// Null data leaves the row and its cells exactly as they were.
		if (objData == null) {
			return;
		}

		heros = objData as HeroGroupInfoData;
		hero0.data=heros.GetHero1();
		hero1.data=heros.GetHero2();
		hero2.data=heros.GetHero3();
		
		linkName.text = heros.name;
	}
	
	protected override void OnSelectChange (bool selected)
	{
		// Deselecting the row clears all three cells. Selecting it leaves them untouched, so each
		// cell keeps its own selection state.
		if (!selected) {
			hero0.selected =selected;
			hero1.selected =selected;			
			hero2.selected =selected;
		}
	}
}
