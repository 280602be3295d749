using UnityEngine;

/// <summary>
/// A check box: a tap flips isChecked, and every change of isChecked raises onStateChange with the
/// box and its new state. Setting the value it already has raises nothing. Its check sprite shows
/// while it is checked.
/// </summary>
public class UICheckBoxExt : MonoBehaviour
{
	public delegate void StateChange(UICheckBoxExt sender, bool state);

	public event StateChange onStateChange;

	public UISprite checkSprite;

	private bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value)
			{
				return;
			}
			mChecked = value;
			ShowState();
			if (onStateChange != null)
			{
				onStateChange(this, value);
			}
		}
	}

	void Awake()
	{
		ShowState();
	}

	void ShowState()
	{
		if (checkSprite != null)
		{
			checkSprite.enabled = mChecked;
		}
	}

	void OnClick()
	{
		isChecked = !isChecked;
	}
}
