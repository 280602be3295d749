using UnityEngine;

/// <summary>
/// A row of stars: its children, in order. count shows that many and hides the rest; widget is
/// the row's own widget (used to fade the whole row).
/// </summary>
public class AwardStar : MonoBehaviour
{
	private int mCount;
	private UIWidget mWidget;

	/// <summary>
	/// The widget on the row (one is added when there is none).
	/// </summary>
	public UIWidget widget
	{
		get
		{
			if (mWidget == null)
			{
				mWidget = GetComponent<UIWidget>();
				if (mWidget == null)
				{
					mWidget = gameObject.AddComponent<UIWidget>();
				}
			}
			return mWidget;
		}
	}

	public int count
	{
		get { return mCount; }
		set { SetLevelStarCount(value); }
	}

	public void SetLevelStarCount(int count)
	{
		mCount = count;
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i < count);
		}
	}
}
