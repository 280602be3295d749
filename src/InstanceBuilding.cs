using UnityEngine;

/// <summary>
/// One placed copy of a SceneInstance. Plain data holder.
/// </summary>
public class InstanceBuilding
{
	public string id;
	public Vector3 position;
	public Quaternion rotation;
	public float scale;
}
