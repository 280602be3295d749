using UnityEngine;

/// <summary>
/// The standard button: it grows while pressed (unless enabledAnim is off). Taps reach the
/// screen through UIEventListener on the same object, next to its BoxCollider.
/// </summary>
public class UIZoomButton : MonoBehaviour
{
	/// <summary>
	/// Scale factor while pressed, and the time to get there.
	/// </summary>
	public const float ZOOM = 1.1f;
	public const float ZOOM_TIME = 0.1f;

	public bool enabledAnim = true;
	/// <summary>
	/// Toggle state of buttons used as switches.
	/// </summary>
	public bool selected;

	private UILabel mLabel;
	private UISprite mSprite2;
	private Vector3 mScale;

	void Awake()
	{
		mScale = transform.localScale;
	}

	/// <summary>
	/// The caption label (the first UILabel at or below the button).
	/// </summary>
	public UILabel label
	{
		get
		{
			if (mLabel == null)
			{
				UILabel[] labels = GetComponentsInChildren<UILabel>(true);
				mLabel = labels.Length > 0 ? labels[0] : null;
			}
			return mLabel;
		}
	}

	public string text
	{
		get { return label.text; }
		set { label.text = value; }
	}

	/// <summary>
	/// The first sprite below the button (not on the button itself).
	/// </summary>
	public UISprite sprite2
	{
		get
		{
			if (mSprite2 == null)
			{
				foreach (UISprite sprite in GetComponentsInChildren<UISprite>(true))
				{
					if (sprite.gameObject != gameObject)
					{
						mSprite2 = sprite;
						break;
					}
				}
			}
			return mSprite2;
		}
	}

	/// <summary>
	/// Width of the button's own widget.
	/// </summary>
	public int width
	{
		get { return GetComponent<UIWidget>().width; }
	}

	/// <summary>
	/// A disabled button is switched off and its collider no longer takes taps.
	/// </summary>
	public bool disabled
	{
		get { return !enabled; }
		set
		{
			enabled = !value;
			Collider box = collider;
			if (box != null)
			{
				box.enabled = !value;
			}
		}
	}

	void OnPress(bool pressed)
	{
		if (!enabled || !enabledAnim)
		{
			return;
		}
		TweenScale.Begin(gameObject, ZOOM_TIME, pressed ? mScale * ZOOM : mScale);
	}
}
