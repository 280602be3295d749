using UnityEngine;

/// <summary>
/// Base of the game's own widgets (UIPageTag): an atlas to draw from and a depth that subclasses
/// follow through OnDepthChanged.
/// </summary>
public class UIComponent : MonoBehaviour
{
	protected int mDepth;

	public virtual UIAtlas atlas { get; set; }

	public int depth
	{
		get { return mDepth; }
		set
		{
			if (mDepth == value)
			{
				return;
			}
			mDepth = value;
			OnDepthChanged();
		}
	}

	/// <summary>
	/// Subclasses redraw at the new depth here.
	/// </summary>
	protected virtual void OnDepthChanged()
	{
	}
}
