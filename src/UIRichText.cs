using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// A label whose text may hold icons written as
/// &lt;img atlasName=".." atlasPath=".." spriteName=".."&gt;&lt;/img&gt; (see Util.TranslateWildcard).
/// The plain text goes to the UILabel at or below this object (one is added when there is none),
/// with a full-width space in place of each icon, and each icon becomes a child sprite.
/// </summary>
public class UIRichText : MonoBehaviour
{
	static readonly Regex IMG = new Regex("<img atlasName=\"([^\"]*)\" atlasPath=\"([^\"]*)\" spriteName=\"([^\"]*)\"></img>");
	const string ICON_SPACE = "\u3000";

	private string mText = string.Empty;
	private UILabel mLabel;
	private List<GameObject> icons = new List<GameObject>();

	private UILabel label
	{
		get
		{
			if (mLabel == null)
			{
				UILabel[] labels = GetComponentsInChildren<UILabel>(true);
				mLabel = labels.Length > 0 ? labels[0] : NGUITools.AddChild(gameObject).AddComponent<UILabel>();
			}
			return mLabel;
		}
	}

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? string.Empty;
			foreach (GameObject icon in icons)
			{
				DestroyImmediate(icon);
			}
			icons.Clear();
			foreach (Match m in IMG.Matches(mText))
			{
				icons.Add(Function.CreateSprite(m.Groups[2].Value, m.Groups[3].Value, transform));
			}
			label.text = IMG.Replace(mText, ICON_SPACE);
		}
	}

	/// <summary>
	/// Height of the text wrapped to the label's width.
	/// </summary>
	public int GetTextHeight()
	{
		string[] lines = label.processedText.Split('\n');
		return Mathf.CeilToInt(lines.Length * NGUIText.finalLineHeight);
	}

	/// <summary>
	/// Width of the widest line of the text wrapped to the label's width.
	/// </summary>
	public int GetTextWidth()
	{
		string[] lines = label.processedText.Split('\n');
		NGUIText.rectHeight = Mathf.CeilToInt(NGUIText.finalLineHeight);
		int width = 0;
		foreach (string line in lines)
		{
			// The narrowest width that still holds the line on one line.
			int lo = 0;
			int hi = label.width;
			while (lo < hi)
			{
				int mid = (lo + hi) / 2;
				NGUIText.rectWidth = mid;
				string wrapped;
				if (NGUIText.WrapText(line, out wrapped))
				{
					hi = mid;
				}
				else
				{
					lo = mid + 1;
				}
			}
			width = Mathf.Max(width, lo);
		}
		return width;
	}
}
