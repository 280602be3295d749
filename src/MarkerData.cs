using UnityEngine;

/// <summary>
/// One marker of a level's markers file: the attributes of a "marker" element that
/// MarkerXmlParser reads and MarkerXmlWriter writes.
/// </summary>
public class MarkerData
{
	/// <summary>
	/// Marker kind. The code names no member, so markers files carry the number.
	/// </summary>
	public enum Category
	{
	}

	public string guid;
	public string name;
	public Category category;
	public int type;
	public int id;
	/// <summary>
	/// May be negative (an npc's talk radius); SceneMarker takes the absolute value.
	/// </summary>
	public float range;
	public string modelName;
	public float offsetY;
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 localScale;
}
