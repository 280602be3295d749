/*
 * Shows one buff entry. Initialite finds the sprites, icon texture and label and hides the
 * highlight layers. OnDataChange turns a 1-based index into an icon texture, and OnSelectChange
 * shows bg2 and glow only while the entry is selected.
 */
using UnityEngine;

public class BuffRender : UITemplate 
{
	/// <summary>
	/// OnDataChange reads this at data - 1, so valid data is 1 to 3; data 2 gives
	/// "GOD_jjc_tubiao_fangyu", and 0 or 4 throws IndexOutOfRangeException.
	/// </summary>
	public static string[] icons = {
		"GOD_jjc_tubiao_gongji",
		"GOD_jjc_tubiao_fangyu",
		"GOD_jjc_tubiao_xueliang",
	};

	public UISprite bg1;
	public UISprite bg2;
	public UISprite glow;
	public UITexture icon;
	public UILabel label;

	protected override void Initialite ()
	{
		bg1 = ObjectUtil.Find ("bg1", transform).GetComponent <UISprite>();
		bg2 = ObjectUtil.Find ("bg2", transform).GetComponent <UISprite>();
		glow = ObjectUtil.Find ("glow", transform).GetComponent <UISprite>();
		icon = ObjectUtil.Find ("Icon", transform).GetComponent <UITexture>();
		label = ObjectUtil.Find ("des", transform).GetComponent <UILabel>();
		
		base.Initialite ();

		// Hidden after base setup, so every entry starts in the unselected look until
		// OnSelectChange(true).
		bg2.gameObject.SetActive (false);
		glow.gameObject.SetActive (false);
	}

	protected override void OnDataChange (object data)
	{
		// Data must be a boxed int; any other type throws InvalidCastException at this cast.
		int i = (int)data;
		icon.mainTexture = Util.GetIconTexture (icons[i - 1], false);
		base.OnDataChange (data);
	}

	protected override void OnSelectChange (bool selected)
	{
		glow.gameObject.SetActive (selected);
		bg2.gameObject.SetActive (selected);

		base.OnDataChange (selected);
	}
}
