using UnityEngine;

/// <summary>
/// A number label driven through data (an int): the shown number counts from its current value
/// to the new one. ResetData shows a number at once. The text goes to the UILabel at or below
/// this object (one is added here when there is none).
/// </summary>
public class UITextCounter : UITemplate
{
	/// <summary>
	/// Time the count takes, in seconds.
	/// </summary>
	public const float COUNT_TIME = 0.5f;

	private UILabel mLabel;
	private float shown;
	private float from;
	private float to;
	private float startTime;

	protected override void Initialite()
	{
		base.Initialite();
		mLabel = GetComponentInChildren<UILabel>();
		if (mLabel == null)
		{
			mLabel = gameObject.AddComponent<UILabel>();
		}
	}

	protected override void OnDataChange(object data)
	{
		from = shown;
		to = (int)data;
		startTime = RealTime.time;
		Show(from);
	}

	public void ResetData(int value)
	{
		shown = value;
		data = value;
	}

	void Update()
	{
		if (shown != to)
		{
			Show(Mathf.Lerp(from, to, (RealTime.time - startTime) / COUNT_TIME));
		}
	}

	private void Show(float value)
	{
		shown = value;
		mLabel.text = Mathf.RoundToInt(value).ToString();
	}
}
