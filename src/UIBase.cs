using UnityEngine;

/// <summary>
/// Base of every screen and popup opened through UIManager. The Base*UI binding classes load the
/// view with LoadUIPrefab, bind their fields and end with base.Initialite(buttonType, tips), which
/// gives the screen its UIPanel and depth.
/// </summary>
public class UIBase : UITemplate
{
	/// <summary>
	/// No caller ever names a member: every screen forwards the value it was given, and the
	/// parameterless Initialite gives Default.
	/// </summary>
	public enum HomeButtonType
	{
		Default
	}

	/// <summary>
	/// Depth between the panels of two screens on top of each other. BloodUI draws its own mask
	/// 100 above its screen, so a screen's own layers stay below the next screen.
	/// </summary>
	public const int DEPTH_STEP = 200;

	/// <summary>
	/// View path used instead of the screen's default prefab when not null.
	/// </summary>
	public string assetId { get; set; }

	/// <summary>
	/// Localization key (or text) shown as MainUI's title while an IPushPanel screen is in front.
	/// </summary>
	public string titleStr;

	/// <summary>
	/// World point the open animation grows from.
	/// </summary>
	public Vector3 openHitPoint;

	/// <summary>
	/// Opens with a fade instead of growing from openHitPoint.
	/// </summary>
	public bool useAlphaAnim;

	/// <summary>
	/// Depth of this screen's panel, above the screens under it.
	/// </summary>
	public int depth;

	/// <summary>
	/// The UIPanel on the screen's root.
	/// </summary>
	public UIPanel panel;

	/// <summary>
	/// RealTime.time at which the open animation ends (UIManager.WaitForUIAnim waits for it).
	/// </summary>
	internal float animEndTime;

	protected override void Initialite()
	{
		base.Initialite();
		Initialite(HomeButtonType.Default, null);
	}

	/// <summary>
	/// Base setup, after the binding class has loaded and bound the view. buttonType and tips are
	/// passed down the chain but nothing in the code reads them.
	/// </summary>
	protected virtual void Initialite(HomeButtonType buttonType, string tips = null)
	{
		panel = GetComponent<UIPanel>();
		if (panel == null)
		{
			panel = gameObject.AddComponent<UIPanel>();
		}
		int level = UIManager.UIBaseList.IndexOf(this);
		depth = ((level < 0 ? UIManager.UIBaseList.Count : level) + 1) * DEPTH_STEP;
		panel.depth = depth;
	}

	/// <summary>
	/// Runs each time the screen is shown again, e.g. when the screen over it closes.
	/// </summary>
	protected virtual void OnEnable()
	{
	}

	/// <summary>
	/// Puts the view's top-level nodes straight under parent (no wrapper node), so lookups such as
	/// "BG" or "AccoutServer/AccountText" start at parent; they keep their local transforms and
	/// take parent's layer. Every call passes false as the last argument and nothing says what
	/// true would do, so it is not used.
	/// </summary>
	public static void LoadUIPrefab(string path, Transform parent, bool flag = false)
	{
		GameObject view = Object.Instantiate(Assets.Load(path)) as GameObject;
		Transform root = view.transform;
		while (root.childCount > 0)
		{
			Transform child = root.GetChild(0);
			Vector3 position = child.localPosition;
			Quaternion rotation = child.localRotation;
			Vector3 scale = child.localScale;
			child.parent = parent;
			child.localPosition = position;
			child.localRotation = rotation;
			child.localScale = scale;
			NGUITools.SetLayer(child.gameObject, parent.gameObject.layer);
		}
		Object.Destroy(view);
	}
}
